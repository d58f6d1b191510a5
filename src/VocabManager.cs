/*
 * Keeps a catalogue of bundled word lists, loads one chosen JSON list and builds quiz material
 * from it. The init methods fill ListVocabList with a VocabList per file, holding a Thai display
 * name and "1"/"0" flags for each game. selectVocabCategory parses Resources/JSON/<filename> with
 * SimpleJSON into dataNode and records its entry count. It must run before getVocab, the random
 * pickers or the missing-letter builder, because they all read dataNode and size. The random
 * pickers return sets of distinct words with one marked as the answer. The missing-letter builder
 * blanks a letter of a random word and offers shuffled letter choices.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using SimpleJSON;
using System.Collections.Generic;


public class VocabManager : Singleton<VocabManager> {


	
	/// <summary>
	/// Number of top-level entries in dataNode, written by selectVocabCategory and used as the
	/// bound for every index into the list.
	/// </summary>
	private int  size ;


	private JSONNode dataNode;

	public int Size {
		get {
			return this.size;
		}
		set {
			size = value;
		}
	}

	public JSONNode DataNode {
		get {
			return this.dataNode;
		}
		set {
			dataNode = value;
		}
	}

	private Dictionary<int, VocabCategory> listVocabCategory;

	private string vocabFilenameSelect;

	public string VocabFilenameSelect {
		get {
			return this.vocabFilenameSelect;
		}
		set {
			vocabFilenameSelect = value;
		}
	}

	[HideInInspector]
	private List<VocabList> listVocabList =  new List<VocabList>();

	public List<VocabList> ListVocabList {
		get {
			return this.listVocabList;
		}
		set {
			listVocabList = value;
		}
	}

	void Awake() {
	}

	public Dictionary<int, VocabCategory> ListVocabCategory {
		get {
			return this.listVocabCategory;
		}
		set {
			listVocabCategory = value;
		}
	}

	public void initBasicVocabCategory() {
        // The list is replaced before the check, so the count is always 0 and the catalogue is
        // rebuilt on every call.
        ListVocabList = new List<VocabList>();
        if (ListVocabList.Count == 0)
        {
			//(filename,thainame,game1,game2,game3, category_id)
            ListVocabList.Add(createListVocab("vocab_Verb600", "คำกริยา 600 คำใช้บ่อย", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_VERB600));
            ListVocabList.Add(createListVocab("vocab_Longman2000", "คำศัพท์ Longman", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_LONGMAN2000));
            ListVocabList.Add(createListVocab("vocab_NOUN", "คำนาม", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_NOUN));
            ListVocabList.Add(createListVocab("vocab_Adjective", "คำคุณศัพท์", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_ADJECTIVE));
            ListVocabList.Add(createListVocab("vocab_Adverbs", "คำกริยาวิเศษณ์", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_ADVERB));
            ListVocabList.Add(createListVocab("vocab_Auxiliaries", "กริยาช่วย", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_AUXILIARIES));
            ListVocabList.Add(createListVocab("vocab_CU_TEP", "คำศัพท์ CU TEP", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_CU_TEP));
            ListVocabList.Add(createListVocab("vocab_GRE", "คำศัพท์ GRE", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_GRE));
            ListVocabList.Add(createListVocab("vocab_Idiom", "สำนวน", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_IDIUM));
            ListVocabList.Add(createListVocab("vocab_Interjection", "คำอุทาน", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_INTERJECTION));
            ListVocabList.Add(createListVocab("vocab_Ofen Used", "คำศัพท์ที่ใช้บ่อย", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_OFTEN_USED));
            ListVocabList.Add(createListVocab("vocab_Phrasal Verbs", "คำกริยาวลี", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_PHRASAL_VERBS));
            ListVocabList.Add(createListVocab("vocab_Preposition", "คำบุพบท", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_PREPOSITION));
            ListVocabList.Add(createListVocab("vocab_Pronoun", "คำสรรพนาม", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_PRONOUCE));
            ListVocabList.Add(createListVocab("vocab_SAT", "คำศัพท์ SAT", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_SAT));
            ListVocabList.Add(createListVocab("vocab_Slang", "คำศัพท์สำนวนที่พูดกันเข้าใจเฉพาะกลุ่ม", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_SLANG));
            ListVocabList.Add(createListVocab("vocab_Synonyms", "คำเหมือนในภาษาอังกฤษ", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_SYNONYMS));
            ListVocabList.Add(createListVocab("vocab_TOEFL", "คำศัพท์ TOEFL", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_TOEFL));
            ListVocabList.Add(createListVocab("vocab_Verb Tenses", "คำกริยา Tenses", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_VERB_TENSE));
            ListVocabList.Add(createListVocab("vocab_Conjunction", "คำสันธาน", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_CONJUNCTION));
        }
    }

	public void initAllVocabCategory() {
        ListVocabList = new List<VocabList>();
        if (ListVocabList.Count == 0)
        {
            //(filename,thainame,game1,game2,game3, category_id)
            ListVocabList.Add(createListVocab("vocab_Verb600", "คำกริยา 600 คำใช้บ่อย", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_VERB600));
            ListVocabList.Add(createListVocab("vocab_Longman2000", "คำศัพท์ Longman", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_LONGMAN2000));
            ListVocabList.Add(createListVocab("vocab_NOUN", "คำนาม", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_NOUN));
            ListVocabList.Add(createListVocab("vocab_Adjective", "คำคุณศัพท์", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_ADJECTIVE));
            ListVocabList.Add(createListVocab("vocab_Adverbs", "คำกริยาวิเศษณ์", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_ADVERB));
            ListVocabList.Add(createListVocab("vocab_Auxiliaries", "กริยาช่วย", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_AUXILIARIES));
            ListVocabList.Add(createListVocab("vocab_CU_TEP", "คำศัพท์ CU TEP", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_CU_TEP));
            ListVocabList.Add(createListVocab("vocab_GRE", "คำศัพท์ GRE", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_GRE));
            ListVocabList.Add(createListVocab("vocab_Idiom", "สำนวน", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_IDIUM));
            ListVocabList.Add(createListVocab("vocab_Interjection", "คำอุทาน", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_INTERJECTION));
            ListVocabList.Add(createListVocab("vocab_Ofen Used", "คำศัพท์ที่ใช้บ่อย", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_OFTEN_USED));
            ListVocabList.Add(createListVocab("vocab_Phrasal Verbs", "คำกริยาวลี", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_PHRASAL_VERBS));
            ListVocabList.Add(createListVocab("vocab_Preposition", "คำบุพบท", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_PREPOSITION));
            ListVocabList.Add(createListVocab("vocab_Pronoun", "คำสรรพนาม", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_PRONOUCE));
            ListVocabList.Add(createListVocab("vocab_SAT", "คำศัพท์ SAT", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_SAT));
            ListVocabList.Add(createListVocab("vocab_Slang", "คำศัพท์สำนวนที่พูดกันเข้าใจเฉพาะกลุ่ม", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_SLANG));
            ListVocabList.Add(createListVocab("vocab_Synonyms", "คำเหมือนในภาษาอังกฤษ", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_SYNONYMS));
            ListVocabList.Add(createListVocab("vocab_TOEFL", "คำศัพท์ TOEFL", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_TOEFL));
            // This vocab_Verb entry appears only in the full catalogue; the basic one leaves it
            // out.
            ListVocabList.Add(createListVocab("vocab_Verb", "คำกริยา 4257 คำ", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_VERB));
            ListVocabList.Add(createListVocab("vocab_Verb Tenses", "คำกริยา Tenses", "0", "0", "0", VocabCategory.VOCAB_CATEGORY_VERB_TENSE));
            ListVocabList.Add(createListVocab("vocab_Conjunction", "คำสันธาน", "1", "0", "0", VocabCategory.VOCAB_CATEGORY_CONJUNCTION));
        }
    }

	public List<VocabList> getListGameVocabCagegory() {
		return ListVocabList;
	}

	private VocabList createListVocab(string filename, string thainame, string game1, string game2, string game3, int category_id) {

		VocabList list = new VocabList ();
		list.Filename = filename;
		list.Thainame = thainame;

		list.IsUseGame1 = game1;
		list.IsUseGame2 = game2;
		list.IsUseGame3 = game3;

		// Shifted id: the VocabCategory is stored under category_id + 1, the key that
		// selectVocabCategory(int id) looks up.
		category_id = category_id + 1;
		VocabCategory vocabCategory = new VocabCategory (filename, thainame, category_id);
		if (ListVocabCategory == null) {
			ListVocabCategory = new Dictionary<int, VocabCategory> ();
		} else if (ListVocabList.Count == 0) {
			// Only the first entry of a new catalogue starts the dictionary afresh.
			ListVocabCategory.Clear ();

		}
		ListVocabCategory.Add (category_id, vocabCategory);

		return list;

	}

	public void selectVocabCategory(string filename) {
		// Resources.Load takes a path without an extension, relative to a Resources folder, so
		// "vocab_SAT" loads JSON/vocab_SAT.
		TextAsset theTextAsset = Resources.Load(Path.Combine("JSON",filename)) as TextAsset;
		JSONNode temp =  SimpleJSON.JSON.Parse(theTextAsset.text);
		dataNode = temp; 
		Size = temp.Count;

		Debug.Log("selectVocabCategory Load Vocab : "+filename+" | size : " + Size);
	}

	public void selectVocabCategory(int id) {
		// Looks the file name up in listVocabCategory by the shifted id, then loads it the same
		// way as the string overload.
		string filename = listVocabCategory[id].VocabFileName;

		TextAsset theTextAsset = Resources.Load(Path.Combine("JSON",filename)) as TextAsset;
		JSONNode temp =  SimpleJSON.JSON.Parse(theTextAsset.text);
		dataNode = temp; 
		Size = temp.Count;

		Debug.Log("selectVocabCategory Load Vocab : "+filename+" | size : " + Size);
	}


	public int getSize(){
		return Size;
	}

	public VocabModel getVocab(int pos) {
		// Out-of-range positions fall back to the first entry: with size 600, pos 600 or -1 both
		// read entry 0.
		if(pos >= size || pos < 0) {
			pos = 0;
		}
		VocabModel vocab = new VocabModel();
		vocab.Id = dataNode[pos]["id"];
		string tempvocab = dataNode[pos]["vocab"];
		vocab.Vocab = tempvocab.Trim();
		vocab.Mean = dataNode[pos]["mean"];
		vocab.Remember = dataNode[pos]["remember"];
		vocab.Filename = dataNode[pos]["filename"];
		return vocab;
	}

	public VocabMissing getMissingWordVocab() {
		// With no argument, both the minimum word length and the number of letter choices are 4.
		return setupMissingWordVocab(4);
	}

	public VocabMissing getMissingWordVocab(int size) {
		return setupMissingWordVocab(size);
	}

	private VocabMissing setupMissingWordVocab(int size) {
		VocabMissing vocabMissing = new VocabMissing();
		
		string missingVocab = string.Empty;
		string missingMean = string.Empty;

		// Keeps drawing single random words until one has no '-', '\'' or '/' and is at least size
		// letters long; it only stops when such a word exists.
		while(true) {
			List<VocabModel> _listRandom = getVocabRandomWithSize(1);
			VocabModel vocab = _listRandom [0];
			if(vocab.Vocab.Contains("-") || vocab.Vocab.Contains("'") || vocab.Vocab.Contains("/")) {
			} else {
				missingVocab = vocab.Vocab.Trim();
				missingMean=vocab.Mean;
				if(missingVocab.Length >= size) {
					break;
				}
			}
		}

		char[] cArrayVocab = missingVocab.ToCharArray();
		// Picks a random index into the word; every occurrence of that letter becomes '_', so
		// "table" with index 2 gives "TA_LE".
		int missingAt = UnityEngine.Random.Range(0,cArrayVocab.Length);
		vocabMissing.Fullquestion = missingVocab.ToUpper();
		vocabMissing.Mean = missingMean;
		string question = missingVocab.Replace(cArrayVocab[missingAt],'_').ToUpper();
		Debug.Log("vocab : "+missingVocab + " | question : " + question + " | answer : "+ cArrayVocab[missingAt]);

		int minAscii = 65;
		int maxAscii = 91;

		// The answer is stored in upper case so it can be compared with the upper-case distractors
		// below.
		vocabMissing.Answer = string.Empty + cArrayVocab[missingAt];
		vocabMissing.Answer = vocabMissing.Answer.ToUpper ();
		vocabMissing.Question = question;
		int correctAt = UnityEngine.Random.Range(1,5);

		List<string> listChar = new List<string>();
		listChar.Add(vocabMissing.Answer.ToUpper());

		// Adds distinct random letters A to Z until there are size entries, the answer included.
		// The "not already present" check keeps the answer from being duplicated.
		while(true) {
			char ran = (char)UnityEngine.Random.Range(minAscii,maxAscii);

			if(!listChar.Contains(string.Empty+ran)) {
				listChar.Add(string.Empty+ran);
			} 

			if(listChar.Count >= size) {
				break;
			}
		}

		List<string> newListChar = ShuffleLisk(listChar);

		int i = 0;
		// Id becomes the zero-based index of the answer after shuffling: if "B" lands in third
		// place, Id is "2" and Choice3 is "B". Only the first four entries fill Choice fields.
		foreach(string s in newListChar) {
			if(vocabMissing.Answer.ToUpper() == s) {
				vocabMissing.Id = string.Empty + i;
			} else {

			}

			switch(i) {
				case 0:
					vocabMissing.Choice1 = s.ToUpper();
					break;
				case 1:
					vocabMissing.Choice2 = s.ToUpper();
					break;
				case 2:
					vocabMissing.Choice3 = s.ToUpper();
					break;
				case 3:
					vocabMissing.Choice4 = s.ToUpper();
					break;
			}
			i++;
		}
	
		return vocabMissing;
	}

	private List<string> ShuffleLisk(List<string> listChar) {
		List<string> newlist = new List<string>();
		while(true) {
			// Shuffles by drawing random indices and keeping only strings not yet taken. It ends
			// once every entry is placed, so the input entries must be distinct.
			int rand = UnityEngine.Random.Range(0,listChar.Count);
			string str = listChar[rand];
			if(!newlist.Contains(str)) {
				newlist.Add(str);
			}

			if(newlist.Count >= listChar.Count) {
				break;
			}
		}
		return newlist;
	}

	public List<VocabModel> getVocabRandomWithSize (int size) {
		// randAnswerAt decides which of the size returned words (0 to size-1) gets IsAnswer "1".
		int randAnswerAt = UnityEngine.Random.Range(0,size);
		List<string> listRandomDeduplicate = new List<string>();

		List<VocabModel> listReturn = new List<VocabModel>();
		int currentWord = 0;
		while(true) {
			// Positions are drawn from [0, Size), so with Size 600 any entry 0 to 599 can be
			// picked; an out-of-range result falls back to 0.
			int maxSize = getSize();
			int pos = UnityEngine.Random.Range(0,maxSize);

			if(pos >= maxSize || pos < 0) {
				pos = 0;
			}

			Debug.Log("Random Vocab Pos : "+ pos + " | size : " + Size);

			string id = dataNode[pos]["id"];
			// Ids already taken are skipped, so the loop needs at least size distinct ids in range
			// to finish.
			if(listRandomDeduplicate.Contains(id)) {
			} else {
				listRandomDeduplicate.Add(id);
				VocabModel vocab = new VocabModel();
				vocab.Id = id;
				string tempvocab = dataNode[pos]["vocab"];
				vocab.Vocab = tempvocab.Trim();
				vocab.Mean = dataNode[pos]["mean"];
				vocab.Remember = dataNode[pos]["remember"];
				vocab.Filename = dataNode[pos]["filename"];

				vocab.IsAnswer = "0";
				if(currentWord == randAnswerAt) {
					vocab.IsAnswer = "1";
				}

				listReturn.Add(vocab);
				currentWord++;
				if(currentWord >= size) {
					break;
				}
			}
		}

		return listReturn;
	}

	public List<VocabModel> getVocabRandomWithSizeNoSpace (int size) {
		int randAnswerAt = UnityEngine.Random.Range(0,size);
		List<string> listRandomDeduplicate = new List<string>();

		List<VocabModel> listReturn = new List<VocabModel>();
		int currentWord = 0;
		while(true) {
			int maxSize = getSize();
			int pos = UnityEngine.Random.Range(0,maxSize);

			if(pos >= maxSize || pos < 0) {
				pos = 0;
			}

			Debug.Log("Random Vocab Pos : "+ pos + " | size : " + Size);

			string id = dataNode[pos]["id"];
			if(listRandomDeduplicate.Contains(id)) {
			} else {
				
				VocabModel vocab = new VocabModel();
				string tempvocab = dataNode[pos]["vocab"];
				vocab.Vocab = tempvocab.Trim();

				// Unlike getVocabRandomWithSize, words containing '-', '\'' or '/' are rejected.
				// Their id is not recorded, so they can be drawn again and rejected again.
				if(vocab.Vocab.Contains("-") || vocab.Vocab.Contains("'") || vocab.Vocab.Contains("/")) {
				} else {
					listRandomDeduplicate.Add(id);
					vocab.Id = id;
					vocab.Mean = dataNode[pos]["mean"];
					vocab.Remember = dataNode[pos]["remember"];
					vocab.Filename = dataNode[pos]["filename"];

					vocab.IsAnswer = "0";
					if(currentWord == randAnswerAt) {
						vocab.IsAnswer = "1";
					}

					listReturn.Add(vocab);
					currentWord++;
					if(currentWord >= size) {
						break;
					}
				}


			}
		}

		return listReturn;
	}


}
