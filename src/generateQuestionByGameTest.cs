/*
 * Builds one multiple-choice question at a time for the quiz rounds and holds it in properties
 * that the caller reads afterwards. generateGameTest loads a vocabulary category if none is
 * loaded, then the chosen mode fills four VocabModel slots, four choice strings, the question text
 * and the answer's word, meaning and Id. Modes 1 to 4 draw four random entries and take the one
 * flagged IsAnswer "1" as the answer; mode 5 builds its choices from a missing-word item.
 */
using System.Collections.Generic;
using UnityEngine;

public class generateQuestionByGameTest : MonoBehaviour {

    /// <summary>
    /// Id of the correct entry; callers compare it with the Id of the VocabModel bound to each
    /// button.
    /// </summary>
    public string GameAnswerID {
        get; private set;
    }

    public string GameMean {
        get; private set;
    }

    public string GameVocab {
        get;private set;
    }

    public VocabModel Vocab1 {
        get {
            return vocab1;
        }

        set {
            vocab1 = value;
        }
    }

    public VocabModel Vocab2 {
        get {
            return vocab2;
        }

        set {
            vocab2 = value;
        }
    }

    public VocabModel Vocab3 {
        get {
            return vocab3;
        }

        set {
            vocab3 = value;
        }
    }

    public VocabModel Vocab4 {
        get {
            return vocab4;
        }

        set {
            vocab4 = value;
        }
    }

    public string GameQuestion {
        get {
            return gameQuestion;
        }

        set {
            gameQuestion = value;
        }
    }

    public string Choice1 {
        get {
            return choice1;
        }

        set {
            choice1 = value;
        }
    }

    public string Choice2 {
        get {
            return choice2;
        }

        set {
            choice2 = value;
        }
    }

    public string Choice4 {
        get {
            return choice4;
        }

        set {
            choice4 = value;
        }
    }

    public string Choice3 {
        get {
            return choice3;
        }

        set {
            choice3 = value;
        }
    }

    public void generateGameTest(int game) {

        // With no vocabulary loaded, falls back to the vocab_Verb600 category before any mode
        // draws from it.
        if (Singleton<VocabManager>.Instance.getSize() == 0) {
            Singleton<VocabManager>.Instance.selectVocabCategory("vocab_Verb600");
            Debug.Log("1startGame with game : " + game + " | size : 0");
        }
        else {
            Debug.Log("2startGame with game : " + game + " | size : " + Singleton<VocabManager>.Instance.getSize());
        }
        switch (game) {
            case 1:
                setupQuestionGame1();
                break;
            case 2:
                setupQuestionGame2();
                break;
            case 3:
                setupQuestionGame3();
                break;
            case 4:
                setupQuestionGame4();
                break;
            case 5:
                setupQuestionGame5();
                break;
            // Any number other than 1 to 5 is treated as mode 1.
            default:
                setupQuestionGame1();
                break;
        }
    }
    /// <summary>
    /// The latest random draw; slots are filled by index, so only the first four entries become
    /// choices.
    /// </summary>
    private List<VocabModel> listVocab;

    private VocabModel vocab1;
    private VocabModel vocab2;
    private VocabModel vocab3;
    private VocabModel vocab4;

    private string choice1, choice2, choice3, choice4;

    private string gameQuestion;
    private void setupQuestionGame5() {
        // Missing-word mode gives the four choices new VocabModels with Ids "0" to "3" by
        // position, so missing.Id must equal one of those strings for a button to count as
        // correct; for example, Id "2" marks the third button.
        VocabMissing missing = Singleton<VocabManager>.Instance.getMissingWordVocab();
        string[] choices = { missing.Choice1, missing.Choice2, missing.Choice3, missing.Choice4 };
        VocabModel[] vocabs = new VocabModel[4];
        for (int i = 0; i < 4; i++) {
            vocabs[i] = new VocabModel();
            vocabs[i].Id = string.Empty + i;
            vocabs[i].Vocab = choices[i];
        }
        Vocab1 = vocabs[0];
        Vocab2 = vocabs[1];
        Vocab3 = vocabs[2];
        Vocab4 = vocabs[3];
        Choice1 = missing.Choice1;
        Choice2 = missing.Choice2;
        Choice3 = missing.Choice3;
        Choice4 = missing.Choice4;

        GameQuestion = missing.Question;
        // GameVocab holds the full sentence here, so the caller's reveal and speech use the whole
        // question rather than a single word.
        GameVocab = missing.Fullquestion;
        GameMean = missing.Mean;
        GameAnswerID = missing.Id;

        Debug.Log("id : " + missing.Id + " | vocab : " + missing.Fullquestion + " | mean : " + missing.Mean);
    }

    private void setupQuestionGame1() {

        // Mode 1 shows the word as the question, offers the four meanings as choices, and speaks
        // the word at once.
        listVocab = Singleton<VocabManager>.Instance.getVocabRandomWithSize(4);

        // If fewer than four entries come back, the unfilled slots keep their values from the
        // previous question.
        for (int i = 0; i < listVocab.Count; i++) {

            VocabModel cc = listVocab[i];

            switch (i) {
                case 0:
                    Vocab1 = cc;
                    Choice1 = cc.Mean;
                    break;
                case 1:
                    Vocab2 = cc;
                    Choice2 = cc.Mean;
                    break;
                case 2:
                    Vocab3 = cc;
                    Choice3 = cc.Mean;
                    break;
                case 3:
                    Vocab4 = cc;
                    Choice4 = cc.Mean;
                    break;
            }

            // The flagged entry sets every answer field. If several are flagged the last one wins,
            // and if none is, the answer fields keep the previous question's values.
            if (cc.IsAnswer == "1") {
                EasyTTSUtil.SpeechAdd(cc.Vocab);
                GameQuestion = cc.Vocab;
                GameVocab = cc.Vocab;
                GameMean = cc.Mean;
                GameAnswerID = cc.Id;

                Debug.Log("id : " + listVocab[i].Id + " | vocab : " + listVocab[i].Vocab + " | mean : " + listVocab[i].Mean);

            }
        }
    }

    /// <summary>
    /// Mode 2 reverses mode 1: the meaning is the question and the words are the choices, with no
    /// speech.
    /// </summary>
    private void setupQuestionGame2() {
        listVocab = Singleton<VocabManager>.Instance.getVocabRandomWithSize(4);

        for (int i = 0; i < listVocab.Count; i++) {

            VocabModel cc = listVocab[i];

            switch (i) {
                case 0:
                    Vocab1 = cc;
                    Choice1 = cc.Vocab;
                    break;
                case 1:
                    Vocab2 = cc;
                    Choice2 = cc.Vocab;
                    break;
                case 2:
                    Vocab3 = cc;
                    Choice3 = cc.Vocab;
                    break;
                case 3:
                    Vocab4 = cc;
                    Choice4 = cc.Vocab;
                    break;
            }

            if (cc.IsAnswer == "1") {
                GameQuestion = cc.Mean;
                GameVocab = cc.Vocab;
                GameMean = cc.Mean;
                GameAnswerID = cc.Id;

                Debug.Log("id : " + listVocab[i].Id + " | vocab : " + listVocab[i].Vocab + " | mean : " + listVocab[i].Mean);
            }
        }

    }

    /// <summary>
    /// Mode 3 speaks the answer word and asks for it among four written words under a fixed
    /// instruction text.
    /// </summary>
    private void setupQuestionGame3() {
        listVocab = Singleton<VocabManager>.Instance.getVocabRandomWithSize(4);

        for (int i = 0; i < listVocab.Count; i++) {

            VocabModel cc = listVocab[i];

            switch (i) {
                case 0:
                    Vocab1 = cc;
                    Choice1 = cc.Vocab;
                    break;
                case 1:
                    Vocab2 = cc;
                    Choice2 = cc.Vocab;
                    break;
                case 2:
                    Vocab3 = cc;
                    Choice3 = cc.Vocab;
                    break;
                case 3:
                    Vocab4 = cc;
                    Choice4 = cc.Vocab;
                    break;
            }

            if (cc.IsAnswer == "1") {
                EasyTTSUtil.SpeechAdd(cc.Vocab);

                GameQuestion = "ฟังเสียงและเลือกคำศัพท์ที่ได้ยิน";
                GameVocab = cc.Vocab;
                GameMean = cc.Mean;
                GameAnswerID = cc.Id;

                Debug.Log("id : " + listVocab[i].Id + " | vocab : " + listVocab[i].Vocab + " | mean : " + listVocab[i].Mean);
            }
        }
    }

    /// <summary>
    /// Mode 4 speaks the answer word and asks for its meaning among four meanings under a fixed
    /// instruction text.
    /// </summary>
    private void setupQuestionGame4() {
        listVocab = Singleton<VocabManager>.Instance.getVocabRandomWithSize(4);

        for (int i = 0; i < listVocab.Count; i++) {

            VocabModel cc = listVocab[i];

            switch (i) {
                case 0:
                    Vocab1 = cc;
                    Choice1 = cc.Mean;
                    break;
                case 1:
                    Vocab2 = cc;
                    Choice2 = cc.Mean;
                    break;
                case 2:
                    Vocab3 = cc;
                    Choice3 = cc.Mean;
                    break;
                case 3:
                    Vocab4 = cc;
                    Choice4 = cc.Mean;
                    break;
            }


            if (cc.IsAnswer == "1") {
                EasyTTSUtil.SpeechAdd(cc.Vocab);

                GameQuestion = "ฟังเสียงและเลือกความหมายที่ได้ยิน";
                GameVocab = cc.Vocab;
                GameMean = cc.Mean;
                GameAnswerID = cc.Id;

                Debug.Log("id : " + listVocab[i].Id + " | vocab : " + listVocab[i].Vocab + " | mean : " + listVocab[i].Mean);

            }
        }

    }

}
