/*
 * Parses vocabulary JSON text and hands the root node and its top-level entry count to
 * VocabManager. ThreadFunction only fills the job's own fields, and VocabManager is written only
 * in OnFinished.
 */
using SimpleJSON;
using UnityEngine;

public class JobLoadVocab : ThreadedJob
{
	public int size;
	private JSONNode dataNode;
	private string vocabFilenameSelect;
	public string rawJsonText;

	public JobLoadVocab ()
	{

	}

	public string RawJsonText {
		get {
			return this.rawJsonText;
		}
		set {
			rawJsonText = value;
		}
	}

	protected override void ThreadFunction()
	{
		Debug.Log ("Hi i'm workingggggg....");
		JSONNode rootNode = JSON.Parse (RawJsonText);
		this.dataNode = rootNode;
		size = rootNode.Count;
	}

	protected override void OnFinished()
	{
		Singleton<VocabManager>.Instance.DataNode = dataNode;
		Singleton<VocabManager>.Instance.Size = size;
		Debug.Log ("Hi i'm done working");
	}
}
