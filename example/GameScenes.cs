// The host's scene table, continued: the scenes LevelSelectManager loads (games 1 to 6 and the
// exam) and the Resources prefab PopupManager loads.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RegisterGames()
    {
        Engine.Scenes["Game1"] = Game1;
        Engine.Scenes["Game2"] = Game2;
        Engine.Scenes["Game3"] = Game3;
        Engine.Scenes["Game4"] = Game4;
        Engine.Scenes["Game5_SimpleVocab"] = Game5;
        Engine.Scenes["Game6_MatchingVocab"] = Game6;
        Engine.Scenes["GameExam1"] = GameExam1;

        GameObject cloud = Prefab("TextOnSpotClound");
        Add<TextOnSpotScript>(cloud);
        Label(cloud, "Text", string.Empty);
        Engine.Resources["Prefabs/TextOnSpotClound"] = cloud;
    }

    /// <summary>Texts of a script placed under a panel (a kept manager's own children would outlive their scene); the game-over title starts as the loss title.</summary>
    static void Labels(Component ui, GameObject over, params string[] names)
    {
        foreach (string name in names) Set(ui, name, Label(over, name, name == "txtGameOver" ? "Game Over" : string.Empty));
    }

    static GameObject Body(GameObject go, string tag, float radius, bool kinematic = false)
    {
        go.tag = tag;
        Add<Rigidbody2D>(go).isKinematic = kinematic;
        Add<Collider2D>(go).radius = radius;
        return go;
    }

    static GameObject Knight(string name, GameObject endPoint)
    {
        GameObject knight = Body(Prefab(name), "Enemy", 0.5f, true);
        Set(Add<KnightMove>(knight), "endPoint", endPoint);
        Add<KnightStats>(knight);
        Add<KnightCollision>(knight);
        Add<Animator>(knight).AddEvent("Attack", "attackDamage", 0.5f);
        return knight;
    }

    static void Game1()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        GameManager game = Add<GameManager>(Obj("GameManager"));
        Text question = Label(canvas, "txtQuestion", string.Empty);
        Set(game, "txtQuestion", question);
        Set(game, "animTextQuestion", Add<GUIAnimFREE>(question.gameObject));
        for (int i = 1; i <= 4; i++)
        {
            GameObject bt = ButtonObj("btChoice" + i, canvas, string.Empty);
            Set(game, "animButton" + i, Add<GUIAnimFREE>(bt));
            Set(game, "txtChoice" + i, bt.GetComponentInChildren<Text>());
            Set(game, "animText" + i, Add<GUIAnimFREE>(bt.GetComponentInChildren<Text>().gameObject));
        }
        Set(game, "btSpeakVocab", ButtonObj("btSpeakVocab", canvas, "ฟัง"));
        Set(game, "btStartGame", Add<GUIAnimFREE>(ButtonObj("btStartGame", canvas, "เริ่มเกม")));
        GameObject player = Obj("player", null, -7f, -2.3f);
        PlayerLogic archer = Add<PlayerLogic>(player);
        GameObject arrow = Body(Prefab("arrow"), "Projectile", 0.3f);
        Add<ArrowLogic>(arrow);
        Set(archer, "arrow", arrow);
        Set(game, "player", archer);

        GameObject level = Obj("Level");
        SpawnManager spawn = Add<SpawnManager>(Obj("SpawnManager", level));
        Set(spawn, "startPoint", Obj("startPoint", level, 5f, -2.3f));
        Set(spawn, "spawnEndPoint", Obj("spawnEndPoint", level, -6f, -2.3f));
        GameObject endPoint = Obj("endPoint", level, -9f, -2.3f);
        Set(spawn, "char_Knight", Knight("Knight", endPoint));
        Set(spawn, "char_NinjaGirl", Knight("NinjaGirl", endPoint));

        ButtonSkillManager skills = Add<ButtonSkillManager>(Obj("ButtonSkillManager", canvas));
        GameObject helper = Body(Prefab("PlayerHelp"), "Player", 0.5f, true);
        Add<PlayerHelp>(helper);
        Add<Animator>(helper);
        Set(skills, "player", helper);
        Set(skills, "spawnPosition", new Vector3(-3f, -2.3f, 0));
        GameObject flappy = Body(Prefab("FlappyHelp"), "ProjectileFlappy", 0.4f);
        Add<FlappyMove>(flappy);
        Set(skills, "flappy", flappy);

        TextUIManager texts = Add<TextUIManager>(Obj("TextUIManager", canvas));
        Labels(texts, over, "txtGameOver", "txtGameOverScoreSummary", "txtGameOverTotalScore");

        GUIAnimFREE buy = Panel("PanelBuyReward", null);
        buy.movedOut = true;
        Label(buy.gameObject, "txtBuyReward", "ดูโฆษณาเพื่อรับหัวใจและตัวช่วยเพิ่ม 5");
    }

    static void Game2()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        Game2Manager game = Add<Game2Manager>(Obj("Game2Manager"));
        Set(game, "BoundMinX", -400f);
        Set(game, "BoundMaxX", 400f);
        Set(game, "BoundMinY", -50f);
        Set(game, "BoundMaxY", 200f);
        GameObject word = Prefab("btEnemy");
        Add<Rigidbody2D>(word).drag = 2f;
        Set(game, "btEnemy", Add<EnemyButtonScript>(word));
        Set(game, "parentEnemy", Obj("parentEnemy", canvas));
        Set(game, "panelTxtScoreSpacial", Obj("panelTxtScoreSpacial", canvas));
        GameObject score = Prefab("txtScoreSpacial");
        Label(score, "Text", "+10");
        Set(game, "txtScoreSpacial", Add<GUIAnimFREE>(score));
        GUIAnimFREE start = Panel("panelCountStartGame", canvas);
        Label(start.gameObject, "txtStart", "แตะเพื่อเริ่มเกม");
        Set(game, "panelCountStartGame", start);

        CreateAlphabetButton keys = Add<CreateAlphabetButton>(Obj("CreateAlphabetButton", canvas));
        GameObject key = Prefab("btAlphabet");
        Set(keys, "button", Add<Button>(key));
        Add<Image>(key);
        Add<ButtonAlphabet>(key);
        Label(key, "Text", string.Empty);

        Game2TextUIManager texts = Add<Game2TextUIManager>(Obj("Game2TextUIManager", canvas));
        Labels(texts, over, "txtGameOver", "txtGameOverScoreSummary", "txtGameOverTotalScore");
    }

    static void Game3()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        Game3Manager game = Add<Game3Manager>(Obj("Game3Manager"));
        Game3AnimationHandler anims = Add<Game3AnimationHandler>(Obj("Game3AnimationHandler", canvas));
        for (int i = 1; i <= 4; i++)
        {
            GameObject bt = ButtonObj("bt" + i, canvas, string.Empty);
            Set(game, "bt" + i, bt.GetComponent<Button>());
            Set(anims, "bt" + i, Add<GUIAnimFREE>(bt));
        }
        Text question = Label(canvas, "txtQuestion", "กดที่นก Flappy เพื่อเริ่มเล่น!");
        Set(game, "txtQuestion", question);
        Set(anims, "txtQuestionl", Add<GUIAnimFREE>(question.gameObject));
        Set(game, "btSpeak", ButtonObj("btSpeak", canvas, "ฟัง").GetComponent<Button>());

        Game3SpawnManager spawn = Add<Game3SpawnManager>(Obj("Game3SpawnManager", canvas));
        GameObject flappy = Prefab("FlappyGame3");
        FlappyGame3 bird = Add<FlappyGame3>(flappy);
        Set(bird, "anim", Add<GUIAnimFREE>(flappy));
        Set(spawn, "Flappy", bird);

        PopupTextScoreAnim popup = Add<PopupTextScoreAnim>(Obj("PopupTextScoreAnim", canvas));
        GameObject score = Prefab("animTxtScoreSpacial");
        Set(popup, "animTxtScoreSpacial", Add<GUIAnimFREE>(score));
        Set(popup, "txtScoreSpacial", Label(score, "Text", string.Empty));
        Game3TextUIManager texts = Add<Game3TextUIManager>(Obj("Game3TextUIManager", canvas));
        Labels(texts, over, "txtGameOver", "txtGameOverSummary", "txtGameOverPercent");
    }

    static void Game4()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        Game4Manager game = Add<Game4Manager>(Obj("Game4Manger"));
        Text question = Label(canvas, "txtQuestion", string.Empty), mean = Label(canvas, "txtMean", string.Empty);
        Set(game, "txtQuestion", question);
        Set(game, "txtMean", mean);
        Set(game, "animTxtQuestion", Add<GUIAnimFREE>(question.gameObject));
        Set(game, "animTxtMean", Add<GUIAnimFREE>(mean.gameObject));
        Labels(game, canvas, "txtSpeech");
        Set(game, "BtSpeak", ButtonObj("BtSpeak", canvas, "ฟัง"));
        CreateButtonVocab create = Add<CreateButtonVocab>(Obj("CreateButtonVocab", canvas));
        create.randMinMaxX = 300f;
        create.randMinMaxY = 150f;
        GameObject word = Prefab("btGame4");
        Add<Button>(word);
        Add<Image>(word);
        Add<Rigidbody2D>(word).drag = 2f;
        Label(word, "Text", string.Empty);
        Set(create, "btGame4", Add<BtComponent>(word));
        Add<Game4ButtonClick>(Obj("Game4ButtonClick", canvas));

        Game4PopupAnswerLogic popup = Add<Game4PopupAnswerLogic>(Obj("Game4PopupAnswerLogic", canvas));
        GUIAnimFREE answer = Panel("panelGameAnswer", popup.gameObject, false);
        Set(popup, "panelGameAnswer", answer);
        Set(popup, "txtVocab", Label(answer.gameObject, "txtVocab", string.Empty));
        Set(popup, "txtMean", Label(answer.gameObject, "txtMean", string.Empty));

        Game4TextUIManager texts = Add<Game4TextUIManager>(Obj("Game4TextUIManager", canvas));
        Labels(texts, over, "txtGameOver", "txtGameOverSummary", "txtGameOverPercent");
    }

    /// <summary>The question, time and score texts and the four answer buttons of game 5 and the exam.</summary>
    static void ChoiceGame(Component game, GameObject canvas)
    {
        foreach (string name in new[] { "txtQuestion", "txtTimes", "txtScore" })
        {
            GameObject text = Obj(name, canvas);
            AnimationText anim = Add<AnimationText>(text);
            Set(anim, "txt", Label(text, "Text", string.Empty));
            Set(game, name, anim);
        }
        Set(game, "btSpeech", ButtonObj("btSpeech", canvas, "ฟัง"));
        GameObject grid = Obj("gridButton", canvas);
        Set(game, "gridButton", grid);
        for (int i = 1; i <= 4; i++)
        {
            GameObject bt = ButtonObj("bt" + i, grid, string.Empty);
            AnimationButton anim = Add<AnimationButton>(bt);
            Set(anim, "bt", bt.GetComponent<Button>());
            Set(anim, "txt", bt.GetComponentInChildren<Text>());
            Set(game, "bt" + i, anim);
        }
    }

    /// <summary>The popup of game 5 and the exam: title, details and the end-of-game buttons.</summary>
    static void Popup(Component popup)
    {
        GUIAnimFREE panel = Panel("panelPopup", popup.gameObject, false);
        Set(popup, "panelPopup", panel);
        Set(popup, "txtTitle", Label(panel.gameObject, "txtTitle", string.Empty));
        Set(popup, "txtDetails", Label(panel.gameObject, "txtDetails", string.Empty));
        Set(popup, "btReset", ButtonObj("btReset", panel.gameObject, "เล่นใหม่"));
        Set(popup, "btMenu", ButtonObj("btMenu", panel.gameObject, "เมนู"));
        Set(popup, "btLeaderBoard", ButtonObj("btLeaderBoard", panel.gameObject, "อันดับคะแนน"));
    }

    static void Game5()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        ChoiceGame(Add<Game5Manager>(Obj("Game5Manager")), canvas);
        Game5TextUIManager texts = Add<Game5TextUIManager>(Obj("Game5TextUIManager", canvas));
        Labels(texts, over, "txtGameOver", "txtGameOverSummary", "txtGameOverPercent");
        Set(texts, "txtScore", GameObject.Find("txtScore").GetComponentInChildren<Text>());
        PopupGameGame5 popup = Add<PopupGameGame5>(Obj("PopupGameGame5", canvas));
        Popup(popup);
        GUIAnimFREE answer = Panel("panelAnswer", popup.gameObject, false);
        Set(popup, "panelAnswer", answer);
        Set(popup, "txtVocab", Label(answer.gameObject, "txtVocab", string.Empty));
        Set(popup, "txtMean", Label(answer.gameObject, "txtMean", string.Empty));
        Add<HearthAnimation>(Obj("HearthAnimation", canvas));
        Add<Game5ButtonClick>(Obj("Game5ButtonClick", canvas));
    }

    static void Game6()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        Game6Manager game = Add<Game6Manager>(Obj("Game6Manager"));
        for (int i = 1; i <= 4; i++)
        {
            GameObject cloud = ButtonObj("btTopCloud" + i, canvas, string.Empty);
            game.GetType().GetField("btTopCloud" + i).SetValue(game, cloud.GetComponent<Button>());
            game.GetType().GetField("animCloud" + i).SetValue(game, Add<GUIAnimFREE>(cloud));
            GameObject player = Obj("player" + i, null, i - 2f, i - 1f);
            Game6PlayerLogic logic = Add<Game6PlayerLogic>(player);
            logic.id = i;
            logic.txt = Label(player, "Text", string.Empty);
            Set(logic, "drag", Add<DragRigidBody2D>(player));
            Add<SpriteRenderer>(player);
            Add<Rigidbody2D>(player).drag = 5f;
            Add<Collider2D>(player);
            GameObject box = Obj("box" + i, null, 4f * i - 10f, -4f);
            box.tag = "game6fill" + i;
            Add<Collider2D>(box).radius = 0.6f;
            game.GetType().GetField("TextQuestion" + i).SetValue(game, Label(box, "TextQuestion" + i, string.Empty));
            game.GetType().GetField("player" + i).SetValue(game, logic);
        }
        game.btOkAnswer = ButtonObj("btOkAnswer", canvas, string.Empty).GetComponent<Button>();
        game.animButtonOk = Add<GUIAnimFREE>(game.btOkAnswer.gameObject);
        game.txtGameAnswerHint = Label(canvas, "txtGameAnswerHint", "แตะที่ก้อนเมฆเพื่อฟังคำตอบ");

        Add<Game6TextUIManager>(Obj("Game6TextUIManager", canvas));
        Add<Game6HearthAnimation>(Obj("Game6HearthAnimation", canvas));
    }

    static void GameExam1()
    {
        GameObject over;
        GameObject canvas = Common(out over);

        ChoiceGame(Add<GameExam1Manager>(Obj("GameExam1Manager")), canvas);
        Set(Add<GameExam1TextUIManager>(Obj("GameExam1TextUIManager", canvas)), "txtScore", GameObject.Find("txtScore").GetComponentInChildren<Text>());
        Popup(Add<PopupGameExam1>(Obj("PopupGameExam1", canvas)));
        Add<HearthAnimation>(Obj("HearthAnimation", canvas));
    }
}
