/*
 * Holds the remote configuration as plain string properties, each a direct get/set over its own
 * backing field with no parsing or validation. GameVocav2Service creates one, fills it with
 * defaults, and then overwrites the fields from the service response.
 */
using UnityEngine;

public class ServiceModel : MonoBehaviour {

	/// <summary>
	/// Each field is null until assigned; numeric-looking values such as am_mod and am_status stay
	/// strings, so readers must parse them themselves.
	/// </summary>
	string am_appname;
	string am_banner_id;
	string am_fullscreen_id;
	string am_analytic_id;
	string am_status;
	string am_details;
	string am_menu;
	string am_mod;
	string am_fban_banner;
	string am_fban_fullScreen;
	string am_code_versoin;
	string am_update_apk_url;
	string am_update_apk_msg;
	string am_dev_message;
	string am_dev_message_go;
	string am_help_url;

	public string Am_appname {
		get {
			return am_appname;
		}
		set {
			am_appname = value;
		}
	}

	public string Am_banner_id {
		get {
			return am_banner_id;
		}
		set {
			am_banner_id = value;
		}
	}

	public string Am_fullscreen_id {
		get {
			return am_fullscreen_id;
		}
		set {
			am_fullscreen_id = value;
		}
	}

	public string Am_analytic_id {
		get {
			return am_analytic_id;
		}
		set {
			am_analytic_id = value;
		}
	}

	public string Am_status {
		get {
			return am_status;
		}
		set {
			am_status = value;
		}
	}

	public string Am_details {
		get {
			return am_details;
		}
		set {
			am_details = value;
		}
	}

	/// <summary>
	/// Holds the first '#'-separated part of the service's details text; the substring "on"
	/// anywhere in it makes the extra button appear.
	/// </summary>
	public string Am_menu {
		get {
			return am_menu;
		}
		set {
			am_menu = value;
		}
	}

	public string Am_mod {
		get {
			return am_mod;
		}
		set {
			am_mod = value;
		}
	}

	public string Am_fban_banner {
		get {
			return am_fban_banner;
		}
		set {
			am_fban_banner = value;
		}
	}

	public string Am_fban_fullScreen {
		get {
			return am_fban_fullScreen;
		}
		set {
			am_fban_fullScreen = value;
		}
	}

	/// <summary>
	/// Filled from position 4 of the details text and kept as text, "1" by default.
	/// </summary>
	public string Am_code_versoin {
		get {
			return am_code_versoin;
		}
		set {
			am_code_versoin = value;
		}
	}

	public string Am_update_apk_url {
		get {
			return am_update_apk_url;
		}
		set {
			am_update_apk_url = value;
		}
	}

	public string Am_update_apk_msg {
		get {
			return am_update_apk_msg;
		}
		set {
			am_update_apk_msg = value;
		}
	}

	public string Am_dev_message {
		get {
			return am_dev_message;
		}
		set {
			am_dev_message = value;
		}
	}

	public string Am_dev_message_go {
		get {
			return am_dev_message_go;
		}
		set {
			am_dev_message_go = value;
		}
	}

	public string Am_help_url {
		get {
			return am_help_url;
		}
		set {
			am_help_url = value;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
