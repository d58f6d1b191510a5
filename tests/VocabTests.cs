// The word lists and the code that reads them: SimpleJSON's parser as VocabManager uses it, and
// VocabManager's pickers over every shipped list.
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using Xunit;

public class VocabTests
{
    [Fact]
    public void ParserReadsAVocabularyArrayAsVocabManagerDoes()
    {
        JSONNode root = JSON.Parse("[ {\"id\":\"1\",\"vocab\":\" go \",\"mean\":\"ไป\"}, {\"id\":\"2\",\"vocab\":\"come\",\"mean\":\"มา\\u0E01\"} ]");
        Assert.Equal(2, root.Count);
        string vocab = root[0]["vocab"];
        string mean = root[1]["mean"];
        // A key absent from the object reads as null once cast to string.
        string missing = root[1]["remember"];
        Assert.Equal("go", vocab.Trim());
        Assert.Equal("มาก", mean);
        Assert.Null(missing);
        Assert.Throws<System.FormatException>(() => JSON.Parse("[ {\"id\": } ]"));
    }

    [Fact]
    public void EveryListLoadsWithDistinctMeaningsAndGivesFourDistinctWordsWithOneAnswerAndAMissingLetterQuestion()
    {
        using (Session game = new Session())
        {
            // The taps open a game from the menus before VocabManager.Instance is read.
            game.Run("tap GameMenu2_OnClick.onClickGame2", "tap GameMenuManager.OnClickGame1 1", "wait 0.1");
            VocabManager vocab = VocabManager.Instance;
            vocab.initAllVocabCategory();
            List<VocabList> lists = vocab.ListVocabList;
            Assert.Equal(21, lists.Count);
            vocab.selectVocabCategory(VocabCategory.VOCAB_CATEGORY_NOUN + 1);
            Assert.Equal("vocab_NOUN", (string)vocab.DataNode[0]["filename"]);
            foreach (VocabList list in lists)
            {
                vocab.selectVocabCategory(list.Filename);
                // The filename is passed as the failure message, so a short list is named in the
                // report.
                Assert.True(vocab.getSize() >= 12, list.Filename);
                Assert.Equal(vocab.getSize(), Enumerable.Range(0, vocab.getSize()).Select(i => vocab.getVocab(i).Mean).Distinct().Count());
                List<VocabModel> four = vocab.getVocabRandomWithSize(4);
                Assert.Equal(4, four.Select(v => v.Id).Distinct().Count());
                Assert.Single(four, v => v.IsAnswer == "1");
                Assert.All(four, v => Assert.False(string.IsNullOrEmpty(v.Mean)));
                VocabMissing missing = vocab.getMissingWordVocab();
                // The question keeps the full word's length, with the hidden letters shown as
                // underscores.
                Assert.Equal(missing.Fullquestion.Length, missing.Question.Length);
                Assert.Contains("_", missing.Question);
                string[] choices = { missing.Choice1, missing.Choice2, missing.Choice3, missing.Choice4 };
                Assert.Equal(4, choices.Distinct().Count());
                // The Id of a missing-letter item holds the zero-based index of the correct choice
                // among the four.
                Assert.Equal(missing.Answer, choices[int.Parse(missing.Id)]);
            }
        }
    }
}
