/*
 * Fetches a remote app configuration at startup, uses it to decide whether the serialized button
 * gets a visible clone, and then sets up ads. Start fills a ServiceModel with built-in defaults.
 * If the device reports a network, the callServiceGet coroutine requests url_get, copies the first
 * JSON array element into the model (splitting "details" on '#'), and calls updateVisibleGameMore.
 * Otherwise updateVisibleGameMore runs at once on the defaults. The field readers catch their own
 * exceptions and return empty strings, so a malformed response blanks fields instead of stopping
 * the flow.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Networking;
using Boomlagoon.JSON;

public class GameVocav2Service : Singleton<GameVocav2Service> {
	public static string url_get = "https://203.0.113.10/ads_state.php?id=66";
	public static string url_post ="https://www.service.example/webservice/app_service/rest/app/get_emergencys";

	/// <summary>
	/// Holds three request strings; printString logs only the two dupdate fields, not the token.
	/// </summary>
	private class objJSON {
		string token;
		string dupdateCategory;
		string dupdateEmergency;
		public objJSON(string token,string dupdateCategory,string dupdateEmergency){
			this.token = token;
			this.dupdateCategory = dupdateCategory;
			this.dupdateEmergency = dupdateEmergency;

		}
		public void printString(){
			Debug.Log("dupdate : "+dupdateCategory+" | "+dupdateEmergency);
		}

	}

	/// <summary>
	/// Template button and the parent its clone is attached to; both are assigned in the Inspector
	/// and read only by updateVisibleGameMore.
	/// </summary>
	[SerializeField] GameObject btGameVocabMore;
	[SerializeField] GameObject parent;

	/// <summary>
	/// Start builds defaults only while this is null, so a model assigned beforehand skips the
	/// network request and goes straight to updateVisibleGameMore.
	/// </summary>
	ServiceModel _am;
	public ServiceModel AM{
		set{ _am = value;}
		get{ return _am;}
	}

	public void init()
	{
		

	}

	// Use this for initialization
	void Start () {
		
		if(AM == null)
		{
			// Defaults for offline or failed requests; "menu=off" contains no "on", so the button
			// stays hidden unless the service says otherwise.
			AM = new ServiceModel();

			AM.Am_appname = "เก่งศัพท์อังกฤษ with game Lite";
			AM.Am_banner_id = string.Empty;
			AM.Am_fullscreen_id = string.Empty;
			AM.Am_analytic_id = string.Empty;
			AM.Am_status = "3";
			AM.Am_menu = "menu=off";
			AM.Am_mod = "10";
			AM.Am_fban_banner = string.Empty;
			AM.Am_fban_fullScreen = string.Empty;
			AM.Am_code_versoin = "1";
			AM.Am_update_apk_url = string.Empty;
			AM.Am_update_apk_msg = string.Empty;
			AM.Am_dev_message = string.Empty;
			AM.Am_dev_message_go = "ให้คะแนน";
			AM.Am_help_url = string.Empty;

			// This checks only device reachability; the request can still fail, and callServiceGet
			// then falls back to these defaults.
			if(isInternetConnected()){
				StartCoroutine(callServiceGet(url_get));
			}else{
				updateVisibleGameMore();
			}


		}else{
			updateVisibleGameMore();
		}


	}

	/// <summary>
	/// Reads the menu flag from the singleton instance's model, not this component's, so this
	/// object is expected to be that instance. Contains is a plain substring test: "menu=on" shows
	/// the button, while "menu=off" or an empty string hides it. When shown, a new clone is
	/// activated, animated in, then parented with worldPositionStays false so it keeps its own
	/// local layout, and the template is left untouched. When hidden, the template itself is
	/// deactivated.
	/// </summary>
	public void updateVisibleGameMore(){
		bool makeVisible = (Singleton<GameVocav2Service>.Instance.AM.Am_menu.Contains("on") ? true : false);
		if(makeVisible){
			GameObject btGameVocabMoreColone = Instantiate(btGameVocabMore);
			btGameVocabMoreColone.SetActive(true);
			btGameVocabMoreColone.GetComponent<GUIAnimFREE>().MoveIn(GUIAnimSystemFREE.eGUIMove.SelfAndChildren);
			btGameVocabMoreColone.transform.SetParent(parent.transform,false);
		}else
			btGameVocabMore.SetActive(makeVisible);

		// Ad setup follows the button decision on each path, and the banner is hidden right after
		// setup.
		Singleton<GameAdsManager>.Instance.setupAds();
		Singleton<GameAdsManager>.Instance.hideBanner();
	}

	/// <summary>
	/// Both failure branches, a transport/HTTP error and a null parse result, still call
	/// updateVisibleGameMore, so the UI is updated on failure too.
	/// </summary>
	IEnumerator callServiceGet(string url){
		using UnityWebRequest request = UnityWebRequest.Get(url);

		yield return request.SendWebRequest();

		if(request.isNetworkError || request.isHttpError){
			Debug.Log(request.error);
			updateVisibleGameMore();
		}else{
			string responseText = request.downloadHandler.text;

			var decodeBytes = System.Text.Encoding.UTF8.GetBytes(responseText);
			string decode = System.Text.Encoding.UTF8.GetString(decodeBytes);
			Debug.Log("get response utf8 : "+decode);

			JSONArray json = JSONArray.Parse(decode);
			if(json == null){
				updateVisibleGameMore();
				yield break;
			}

			// Only the first array element is read; a missing key yields an empty string that
			// overwrites the default.
			AM.Am_appname = getStringObject(json[0],"appname");
			AM.Am_banner_id = getStringObject(json[0],"banner_id");
			AM.Am_fullscreen_id = getStringObject(json[0],"fullscreen_id");
			AM.Am_analytic_id = getStringObject(json[0],"analytic_id");
			AM.Am_status = getStringObject(json[0],"status");
			// details packs seven '#'-separated values read by position: for
			// "menu=on#10#a#b#2#u#m", index 0 gives Am_menu "menu=on", 1 gives Am_mod "10" and 6
			// gives Am_update_apk_msg "m"; a shorter string leaves the later fields empty.
			string details = getStringObject(json[0],"details");
			AM.Am_menu = getSplitDetails(details,0);
			AM.Am_mod =  getSplitDetails(details,1);
			AM.Am_fban_banner = getSplitDetails(details,2);
			AM.Am_fban_fullScreen = getSplitDetails(details,3);
			AM.Am_code_versoin = getSplitDetails(details,4);
			AM.Am_update_apk_url = getSplitDetails(details,5);
			AM.Am_update_apk_msg = getSplitDetails(details,6); 
			AM.Am_dev_message = getStringObject(json[0],"message");
			AM.Am_dev_message_go = getStringObject(json[0],"message_go");
			AM.Am_help_url = getStringObject(json[0],"help_url");

			updateVisibleGameMore();


		}
	}

	void printDataFromService(){
		Debug.Log("######Service Fetch Success######");
		Debug.Log("AppName : "+AM.Am_appname);
		Debug.Log("Am_banner_id : "+AM.Am_banner_id);
		Debug.Log("Am_fullscreen_id : "+AM.Am_fullscreen_id);
		Debug.Log("Am_analytic_id : "+AM.Am_analytic_id);
		Debug.Log("Am_status : "+AM.Am_status);
		Debug.Log("Am_menu : "+AM.Am_menu);
		Debug.Log("Am_mod : "+AM.Am_mod);
		Debug.Log("Am_fban_banner : "+AM.Am_fban_banner);
		Debug.Log("Am_fban_fullScreen : "+AM.Am_fban_fullScreen);
		Debug.Log("Am_code_versoin : "+AM.Am_code_versoin);
		Debug.Log("Am_update_apk_url : "+AM.Am_update_apk_url);
		Debug.Log("Am_update_apk_msg : "+AM.Am_update_apk_msg);
		Debug.Log("Am_dev_message : "+AM.Am_dev_message);
		Debug.Log("Am_dev_message_go : "+AM.Am_dev_message_go);
		Debug.Log("Am_help_url : "+AM.Am_help_url);
		Debug.Log("######Service Fetch END######");
	}

	/// <summary>
	/// Splits again on every call; an index past the end throws inside the try, and the method
	/// returns an empty string.
	/// </summary>
	string getSplitDetails(string details,int pos){
		string result = string.Empty;
		try{
			string[] itemDetails =  details.Split('#');
			result = getStringTrimAndClean(itemDetails[pos]);
		}catch(System.Exception ex){
			Debug.Log("error getSplitDetails = "+ex);
		}

		return result;
	}

	/// <summary>
	/// Trims outer whitespace and also removes carriage returns and line feeds anywhere inside, so
	/// "a\r\nb " becomes "ab".
	/// </summary>
	string getStringTrimAndClean(string value)
	{
		string result = value.Trim().Replace("\r", string.Empty).Replace("\n", string.Empty).Replace(System.Environment.NewLine,string.Empty);
		return result;
	}

	/// <summary>
	/// Any exception from the lookup is logged and turned into an empty string.
	/// </summary>
	string getStringObject(JSONValue obj,string key){
		string result = string.Empty;
		try{
			result = obj.Obj.GetString(key);
		}catch(System.Exception ex){
			Debug.Log("error get String object = "+ex);
		}
		return result;
	}

	/// <summary>
	/// Builds a JSON body with fixed token and dupdate values and posts it to url_post with a
	/// text/json header. On success, it reads the title of the first itemsEmergency entry under
	/// emergencys and logs the parsed response.
	/// </summary>
	IEnumerator callServicePost(string url,string JSON_Params){
		//create JSON string
		JSONObject jsonString = new JSONObject();
		jsonString.Add ("token", "token");
		jsonString.Add ("dupdateCategory", "2017-08-00 00:00:00");
		jsonString.Add ("dupdateEmergency", "2017-08-01 00:00:00");

		string postScoreURL = url_post;
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		Hashtable postHeader = new Hashtable();
		postHeader.Add("Content-Type", "text/json");
		print("jsonString: "+jsonString);

		WWW request = new WWW(postScoreURL, encoding.GetBytes (jsonString.ToString()), postHeader);

		yield return request;

		if(request.error != null){
			Debug.Log("request error: "+request.error);
		}else{
			string responseText = request.text;
			Debug.Log("request success");
			JSONObject json = JSONObject.Parse(responseText);

			JSONArray para = json.GetObject("emergencys").GetArray("itemsEmergency");
			string title =  para[0].Obj.GetString("title");
			Debug.Log("data = "+json);
		}
	}

	/// <summary>
	/// Only NotReachable counts as offline; a carrier or local-area network state returns true even
	/// if the servers cannot be reached.
	/// </summary>
	public bool isInternetConnected()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable){
			Debug.Log("Error. Check internet connection!");
			return false;
		}else{
			Debug.Log("Internet Connected!");
			return true;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
