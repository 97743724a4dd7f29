// Stand-in for the game's Unity scenes, which are not part of the scripts: each scene is made here with only
// the objects that the scripts look up or hold in fields, the buttons wired to their handlers as the
// inspector would, and the colliders that triggers and collisions need. Models, art and prefabs are blank.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Scenes
{
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.activeSelf = active;
        return g;
    }

    static GameObject MakeButton(string name, Action click, GameObject parent = null, bool active = true)
    {
        var g = Make(name, parent, active);
        g.AddComponent<Button>().onClick = click;
        return g;
    }

    // A placeholder prefab: kept outside the scene, only copied into it.
    static GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        GameObject.scene.Remove(g);
        return g;
    }

    public static void Build(string name)
    {
        if (name == "Splash")
        {
            var g = Make("Splash");
            g.AddComponent<splash>();
            g.AddComponent<LockLevels>();
        }
        else if (name == "MainMenu") MainMenu();
        else if (name == "CarSelection") CarSelection();
        else if (name == "LevelSelection") LevelSelection();
        else Level(int.Parse(name.Substring("Level".Length)));
    }

    static void MainMenu()
    {
        var g = Make("MainMenu");
        g.tag = "mainmenu";
        var menu = g.AddComponent<MainMenuScript>();
        var iap = g.AddComponent<IAPManager>();
        menu.rateUS = "market://details?id=com.example.trucks";
        menu.moreFun = "market://search?q=pub:Example";
        menu.loading = Make("loading", null, false);
        MakeButton("Btn_Play", menu.onBtnPlay);
        MakeButton("Btn_Settings", menu.OnSettingsClick);
        MakeButton("Btn_Exit", menu.Exit);
        MakeButton("Btn_RateUs", menu.RateUS);
        MakeButton("Btn_More", menu.more);
        menu.SoundON = MakeButton("SoundON", menu.SoundOnBtn);
        menu.SoundOFF = MakeButton("SoundOFF", menu.SoundOFfBtn, null, false);
        menu.setting_screen = Make("setting_screen", null, false);
        MakeButton("Btn_CloseSettings", menu.onExitClick, menu.setting_screen);
        menu.Btn_RemoveAds = MakeButton("Btn_RemoveAds", menu.showDialog);
        menu.Buy_Dialog = Make("Buy_Dialog", null, false);
        MakeButton("Btn_Buy", (Action)iap.BuyNoAd + menu.removeAds, menu.Buy_Dialog);
        menu.Dialog_AdsPurchased = Make("Dialog_AdsPurchased", null, false);
        MakeButton("Btn_ClosePurchased", menu.Close_Dialogs, menu.Dialog_AdsPurchased);
        menu.Dialog_AdsNotPurchased = Make("Dialog_AdsNotPurchased", null, false);
        MakeButton("Btn_CloseNotPurchased", menu.Close_Dialogs, menu.Dialog_AdsNotPurchased);
    }

    static void CarSelection()
    {
        var g = Make("CarSelection");
        g.AddComponent<Collider>();
        var selection = g.AddComponent<CarSelection>();
        selection.Trucks = Make("Trucks");
        for (int i = 1; i <= 3; i++) Make("Truck" + i, selection.Trucks);
        selection.Trucks.transform.GetChild(0).position = new Vector3(0, 0, 5);
        selection.btn_Play = MakeButton("btn_Play", selection.onbtnPlay);
        selection.btn_buy = MakeButton("btn_buy", selection.buyCar);
        selection.Lock = Make("Lock");
        selection.CashEarnedText = Make("CashEarnedText");
        selection.CashEarnedText.AddComponent<Text>();
        selection.messgae_image = Make("messgae_image", null, false);
        MakeButton("btn_ok", selection.ok_btn, selection.messgae_image);
        selection.RateImage1 = Make("RateImage1");
        selection.RateImage2 = Make("RateImage2");
        Make("Truck_Damage").AddComponent<Image>().enabled = false;
        Make("Luggage").tag = "Luggage";
        MakeButton("btn_next", selection.Btn_Next_Click);
        MakeButton("btn_back", selection.Btn_Back_Click);
        MakeButton("btn_home", selection.onbtnBackScene);
        selection.carEnv = Prefab("carEnv");
    }

    static void LevelSelection()
    {
        var selection = Make("LevelSelection").AddComponent<LevelSelectionN>();
        selection.loading = Make("loading", null, false);
        for (int i = 1; i <= 10; i++)
        {
            int level = i;
            MakeButton("Btn" + i, () => selection.LoadLevel(level)).GetComponent<Button>().interactable = i == 1;
            if (i > 1) Make("Lock" + i);
        }
        MakeButton("btn_back", selection.onbtnBackScene);
    }

    static void Level(int level)
    {
        var game = Make("GamePlay").AddComponent<GamePlay_5>();
        game.Panel_complete = Make("Panel_complete", null, false);
        game.Panel_fail = Make("Panel_fail", null, false);
        game.Panel_pause = Make("Panel_pause", null, false);
        foreach (var panel in new[] { game.Panel_complete, game.Panel_fail, game.Panel_pause })
        {
            MakeButton("btn_home", game.home, panel);
            MakeButton("btn_restart", game.ReStart, panel);
        }
        MakeButton("btn_resume", game.Resume, game.Panel_pause);
        MakeButton("btn_exit", game.Exit, game.Panel_pause);
        MakeButton("btn_pause", game.onPauseClick);
        MakeButton("btn_respawn", game.reSpawn);
        game.Coins = Make("Coins");
        game.Coins.AddComponent<Collider>();
        game.Coins.AddComponent<coins>();
        int coinCount = level == 2 || level == 3 || level == 4 || level == 7 ? 10 : 5;
        for (int i = 1; i <= coinCount; i++)
        {
            var coin = Make("coin", game.Coins);
            coin.transform.position = new Vector3(0, 1, 10 * i);
            coin.AddComponent<Collider>();
            var rotation = coin.AddComponent<RotatoryLoop>();
            rotation.angleAxis = "y";
            rotation.angle = 180;
            rotation.Delay = 1;
        }
        game.cash = Make("cash");
        game.cash.AddComponent<Text>();
        game.Env = Prefab("Env");
        game.CarCamera = Make("CarCamera");
        game.CarCamera.AddComponent<SmoothFollow>();
        game.fuelImage = Make("fuelImage");
        game.fuelImage.AddComponent<Image>();
        game.timeImage = Make("timeImage");
        game.timeImage.AddComponent<Image>();
        game.Trucks = Make("Trucks");
        for (int i = 1; i <= 3; i++)
        {
            var truck = Make("Truck" + i, game.Trucks, false);
            truck.AddComponent<Collider>();
            truck.AddComponent<Truck_G5>();
        }
        Make("carStartPos").transform.position = new Vector3(0, 2, 0);
        Make("Cube_finishPoint").AddComponent<Collider>();
        Make("fire").AddComponent<Collider>();
        var stone = Make("stone");
        stone.tag = "level3_stones";
        stone.AddComponent<Collider>();
    }
}
