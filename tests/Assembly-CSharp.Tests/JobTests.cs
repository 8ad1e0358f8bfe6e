// One test for each of the 25 jobs, run from the scenes that the host builds.
using System.Collections.Generic;
using Inventory.Model;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a scene, or the level through Level(), drives it with Step strings (a step
/// count with held keys, or a name alone) and checks singletons, found objects and the Loaded scene
/// list; the paired counts below bracket when each change must happen.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void MainMenuPlaysAndQuits()
    {
        SceneManager.LoadScene("MainMenuScene");
        bool quit = false;
        Application.quitting += () => quit = true;
        Step("Exit");
        Assert.True(quit);
        Step("Play");
        Assert.Equal(new[] { "CutScene1" }, Loaded);
    }

    [Fact]
    public void CutSceneLoadsTheNextSceneAfterItsTime()
    {
        SceneManager.LoadScene("CutScene1");
        // The cut scene is still loaded after 170 steps and has been replaced by MainScene by 190,
        // so the switch falls between the two.
        Step("170");
        Assert.Equal(new[] { "CutScene1" }, Loaded);
        Step("20");
        Assert.Equal(new[] { "MainScene" }, Loaded);
    }

    [Fact]
    public void IntroSwapsPlayerCameraAndUi()
    {
        SceneManager.LoadScene("MainScene");
        // Between steps 560 and 590 the intro player and camera give way to the player and main
        // camera, and the UI returns only by step 610.
        Step("560");
        Assert.Null(Find("Player"));
        Assert.NotNull(Find("IntroCamera"));
        Step("30");
        Assert.NotNull(Find("Player"));
        Assert.NotNull(Find("MainCamera"));
        Assert.Null(Find("IntroCamera"));
        Assert.Null(Find("IntroPlayer"));
        Assert.Null(Find("UI"));
        Step("20");
        Assert.NotNull(Find("UI"));
    }

    [Fact]
    public void PlayerWalksRunsWalksBackTurnsAndLimps()
    {
        Level();
        Animator animator = PlayerControl.instance.GetComponent<Animator>();
        // Traced speeds: walking covers 1 unit of z per 30 steps (2 in 60), running 2.5 per 30 and
        // walking back 1 per 30 the other way.
        Step("60 w");
        Near(new Vector3(0, 0, 2), PlayerAt);
        Assert.Equal("Walk", animator.state);
        Step("30 leftshift w");
        Near(new Vector3(0, 0, 4.5f), PlayerAt);
        Assert.Equal("Run", animator.state);
        // Each of the 30 running steps costs Runcost from the starting 1000, e.g. a cost of 2
        // leaves 940, with no regeneration in between.
        Assert.Equal(1000 - 30 * PlayerControl.instance.Runcost, StaminaBar.instance.CurrentStamina);
        Step("30 s");
        Near(new Vector3(0, 0, 3.5f), PlayerAt);
        Assert.Equal("WalkBack", animator.state);
        Step("1 leftshift s");
        Assert.Equal(180, PlayerControl.instance.transform.rotation.eulerAngles.y, 2);
        int turns = 0;
        // Counts steps whose yaw differs from the one before; across 100 more shift-s steps the
        // yaw must change exactly once.
        for (int frame = 0; frame < 100; frame++)
        {
            float yaw = PlayerControl.instance.transform.rotation.eulerAngles.y;
            Step("1 leftshift s");
            turns += yaw == PlayerControl.instance.transform.rotation.eulerAngles.y ? 0 : 1;
        }
        Assert.Equal(1, turns);
        Step("1");
        Assert.Equal("Idle", animator.state);
        // At health 20 the player is injured, so walking and idling switch to their _Injured
        // animation states.
        HealthBar.instance.CurrentHealth = 20;
        Step("1 w");
        Assert.Equal("Walk_Injured", animator.state);
        Vector3 limped = PlayerAt;
        // Ten steps with shift and a held must leave the injured player near where the limp
        // stopped.
        Step("10 leftshift a");
        Near(limped, PlayerAt);
        Step("1");
        Assert.Equal("Idle_Injured", animator.state);
    }

    [Fact]
    public void PlayerSoundsFollowTheState()
    {
        Level();
        PlayerSound sound = PlayerSound.instance;
        // A walking step enables only the step sound and a running step only the run sound; an
        // idle step silences both and the damage sound until GetDamage is set.
        Step("1 w");
        Assert.True(sound.stepGrass.enabled);
        Assert.False(sound.runGrass.enabled);
        Step("1 leftshift w");
        Assert.False(sound.stepGrass.enabled);
        Assert.True(sound.runGrass.enabled);
        Step("1");
        Assert.False(sound.stepGrass.enabled || sound.runGrass.enabled || sound.getDamage.enabled);
        HealthBar.instance.GetDamage = true;
        Step("1");
        Assert.True(sound.getDamage.enabled);
    }

    [Fact]
    public void StaminaIsSpentThenRegeneratesUpToMax()
    {
        Level();
        StaminaBar stamina = StaminaBar.instance;
        // The slider follows the spent value at once; regeneration waits between 85 and 95 steps
        // and reaches the 1000 cap within 215.
        stamina.UseStamina(300);
        Assert.Equal(700, stamina.CurrentStamina);
        Assert.Equal(700, stamina.Stamina.value);
        Step("85");
        Assert.Equal(700, stamina.CurrentStamina);
        Step("10");
        Assert.True(stamina.CurrentStamina > 700);
        Step("120");
        Assert.Equal(1000, stamina.CurrentStamina);
        Assert.Equal(1000, stamina.Stamina.value);
        // A value pushed 500 past the cap is pulled back to 1000 by the next step.
        stamina.CurrentStamina += 500;
        Step("1");
        Assert.Equal(1000, stamina.CurrentStamina);
    }

    [Fact]
    public void HealthLosesDamagePerFrameAndHeals()
    {
        Level();
        HealthBar health = HealthBar.instance;
        // Health falls from 100 by Damage on each of 10 steps, e.g. a Damage of 0.5 gives 95,
        // checked to three decimals; within 60 more steps the eased bar catches up.
        health.GetDamage = true;
        Step("10");
        Assert.Equal(100 - 10 * health.Damage, health.CurrentHealth, 3);
        health.GetDamage = false;
        Step("60");
        Assert.Equal(health.CurrentHealth, health.EaseHealth.value, 1);
        // Heal adds 7 over 20 steps (50 to 57), spawns the heal effect and clears itself; Heal1
        // adds 12 in one step (50 to 62); the effect is gone within 200 steps.
        health.CurrentHealth = 50;
        health.Heal = true;
        Step("20");
        Assert.Equal(57, health.CurrentHealth, 3);
        Assert.NotNull(Find("HealEffect"));
        Assert.False(health.Heal);
        health.CurrentHealth = 50;
        health.Heal1 = true;
        Step("1");
        Assert.Equal(62, health.CurrentHealth, 3);
        Step("200");
        Assert.Null(Find("HealEffect"));
    }

    [Fact]
    public void HealItemsRaiseHealthBarHeal()
    {
        Level();
        // The amount passed is 0, so only the flags show the effect: the first modifier sets Heal
        // alone, the second sets Heal1.
        CharacterStatHealthModifierSo.instance.AffectCharacter(Find("Player"), 0);
        Assert.True(HealthBar.instance.Heal);
        Assert.False(HealthBar.instance.Heal1);
        CharacterStatHealthModifierSo1.instance.AffectCharacter(Find("Player"), 0);
        Assert.True(HealthBar.instance.Heal1);
    }

    [Fact]
    public void PickedUpItemGoesIntoTheInventoryShrinksAndIsDestroyed()
    {
        Level();
        GameObject key = Find("BedroomKey");
        // The key lands in the first slot, shrinks for about 40 steps and is destroyed by step 61.
        Step("1 f BedroomKey");
        Assert.True(PickupSystem.instance.IsPickup);
        Assert.Equal("BedroomKey", Slots(PickupSystem.instance.InventoryData)[0].item.name);
        Step("40");
        Assert.InRange(key.transform.localScale.x, 0.01f, 0.99f);
        Step("20");
        Assert.True(key == null);
    }

    [Fact]
    public void SetWeaponReturnsTheOldOneAndEquipsTheNew()
    {
        Level();
        AgentWeapon agent = Find("Player").GetComponent<AgentWeapon>();
        // Reads the private parametersToModify list by reflection and reuses its first parameter
        // as the axe's state entry.
        ItemParameterSo durability = Field<List<ItemParameter>>(agent, "parametersToModify")[0].itemParameter;
        EquippableItemSo axe = ScriptableObject.CreateInstance<EquippableItemSo>();
        axe.name = "Axe";
        var state = new List<ItemParameter> { new ItemParameter { itemParameter = durability, value = 10 } };
        // The sword returns to slot 0 with its value 100; the agent stores 15 although 10 was
        // passed, and the caller's entry stays 10, so the agent holds its own entries.
        agent.SetWeapon(axe, state);
        InventoryItem returned = Slots(PickupSystem.instance.InventoryData)[0];
        Assert.Equal("Sword", returned.item.name);
        Assert.Equal(100, returned.itemState[0].value);
        Assert.Equal(15, Field<List<ItemParameter>>(agent, "itemCurrentState")[0].value);
        Assert.Equal(10, state[0].value);
        Assert.True(agent.weaponInHand2.activeSelf);
        Assert.False(agent.weaponInHand1.activeSelf || agent.weaponInHand3.activeSelf || agent.weaponInHand4.activeSelf);
    }

    [Fact]
    public void WeaponAimsAttacksAndOpensTheHitWindow()
    {
        Level();
        WeaponControl weapon = WeaponControl.instance;
        // Right mouse aims and adding left mouse attacks; five more steps with Enemy named cost
        // attackCost only once.
        Step("1 mouse1");
        Assert.True(weapon.isAiming);
        Step("1 mouse1 mouse0");
        Assert.True(weapon.isAttack);
        int stamina = StaminaBar.instance.CurrentStamina;
        Step("5 mouse1 mouse0 Enemy");
        Assert.Equal(stamina - weapon.attackCost, StaminaBar.instance.CurrentStamina);
        // Counting all steps so far, the hit window is still shut at 28, open at 38 and shut again
        // at 68.
        Step("21 mouse1 mouse0");
        Assert.False(weapon.AttackEnemy);
        Step("10 mouse1 mouse0");
        Assert.True(weapon.AttackEnemy);
        Step("30 mouse1 mouse0");
        Assert.False(weapon.AttackEnemy);
        // Each hand shown alone sets attackDamage to twice its place in the array: wood stick 2,
        // axe 4, pickaxe 6, sword 8.
        GameObject[] hands = { weapon.woodStick, weapon.axe, weapon.pickaxe, weapon.sword };
        for (int i = 0; i < hands.Length; i++)
        {
            foreach (GameObject hand in hands)
            {
                hand.SetActive(hand == hands[i]);
            }
            Step("1");
            Assert.Equal(2 * (i + 1), weapon.attackDamage);
        }
    }

    [Fact]
    public void EnemyChasesAttacksIsHurtAndDies()
    {
        Level();
        EnemyScript enemy = EnemyScript.instance;
        Step("30 w");
        Near(PlayerAt, enemy.navmeshEnemy.destination);
        // After 29 steps with Enemy named the enemy is attacking but has not yet hurt the player;
        // damage is on by step 31 and over by 101, leaving health below 100.
        Step("29 Enemy");
        Assert.True(enemy.attackPlayer);
        Assert.False(HealthBar.instance.GetDamage);
        Step("2 Enemy");
        Assert.True(HealthBar.instance.GetDamage);
        Step("70 Enemy");
        Assert.False(HealthBar.instance.GetDamage);
        Assert.True(HealthBar.instance.CurrentHealth < 100);
        // Three steps with AttackEnemy take three hits; a fourth lands in the 10 steps after the
        // flag is cleared.
        WeaponControl.instance.AttackEnemy = true;
        float before = enemy.CurrentEnemyHealth;
        Step("3 Enemy");
        Assert.Equal(before - 3 * WeaponControl.instance.attackDamage, enemy.CurrentEnemyHealth);
        WeaponControl.instance.AttackEnemy = false;
        Step("10");
        Assert.Equal(before - 4 * WeaponControl.instance.attackDamage, enemy.CurrentEnemyHealth);
        // At 0 health the enemy dies on the next step: death animation and sound on, box collider
        // off.
        enemy.CurrentEnemyHealth = 0;
        Step("1");
        Assert.True(enemy.enemyDeath);
        Assert.Equal("Enemy_Death", enemy.Enemy.GetComponent<Animator>().state);
        Assert.True(enemy.EnDeathS.enabled);
        Assert.False(enemy.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void BossDeathShowsTheBannerThenLoadsTheEnding()
    {
        Level();
        BossScript boss = BossScript.instance;
        Near(PlayerAt, boss.navmeshEnemy.destination);
        Step("100 Boss");
        Assert.False(HealthBar.instance.GetDamage);
        WeaponControl.instance.AttackEnemy = true;
        // As with the enemy, one step of AttackEnemy yields two hits on the boss's 2000 health
        // once 10 more steps run.
        Step("1 Boss");
        WeaponControl.instance.AttackEnemy = false;
        Step("10");
        Assert.Equal(2000 - 2 * WeaponControl.instance.attackDamage, boss.CurrentEnemyHealth);
        boss.CurrentEnemyHealth = 0;
        Step("1");
        Assert.True(boss.enemyDeath);
        // From the step that zeroed health, the banner appears between steps 116 and 126, and
        // CutSceneEnd replaces MainScene between 596 and 606.
        Step("115");
        Assert.False(boss.SlainUI.activeSelf);
        Step("10");
        Assert.True(boss.SlainUI.activeSelf);
        Assert.True(boss.SlainS.enabled);
        Step("470");
        Assert.Equal(new[] { "MainScene" }, Loaded);
        Step("10");
        Assert.Equal(new[] { "CutSceneEnd" }, Loaded);
    }

    [Fact]
    public void DeathScreenRevealsInStagesAndRestarts()
    {
        Level();
        GameObject player = Find("Player");
        // The fade shows between steps 176 and 186, the text and background by 216, and the
        // restart button between 216 and 306.
        HealthBar.instance.CurrentHealth = 0;
        Step("1");
        Assert.True(HealthBar.instance.isDeath);
        Step("175");
        Assert.Null(Find("DeathFade"));
        Step("10");
        Assert.NotNull(Find("DeathFade"));
        Assert.Null(Find("YouDied"));
        Step("30");
        Assert.NotNull(Find("YouDied"));
        Assert.NotNull(Find("DeathBackground"));
        Assert.Null(Find("Restart"));
        Step("90");
        // Restart leaves MainScene alone in Loaded, and the old player compares equal to null, so
        // the level was rebuilt.
        Step("Restart");
        Assert.Equal(new[] { "MainScene" }, Loaded);
        Assert.True(player == null);
    }

    [Fact]
    public void EndingShowsContinueAfter24SecondsAndReturnsToMenu()
    {
        SceneManager.LoadScene("CutSceneEnd");
        // Continue is still hidden after 1430 steps and clickable by 1450, loading only the main
        // menu.
        Step("1430");
        Assert.Null(Find("Continue"));
        Step("20");
        Step("Continue");
        Assert.Equal(new[] { "MainMenuScene" }, Loaded);
    }

    [Fact]
    public void EscapePausesAndResumesAndTheMenuReturnResumesFirst()
    {
        Level();
        // While paused, 30 steps of w leave the player at the origin; a second escape restores
        // timeScale 1 and hides the menu.
        Step("1 escape");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("PauseMenu"));
        Step("30 w");
        Near(Vector3.zero, PlayerAt);
        Step("1 escape");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("PauseMenu"));
        Step("1");
        Step("1 escape");
        // ReturnToMenu, clicked while paused, sets timeScale back to 1 before the menu is the only
        // scene.
        Step("ReturnToMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { "MainMenuScene" }, Loaded);
    }

    [Fact]
    public void KeyFlagIsSetOnceItsObjectIsGone()
    {
        Level();
        // The bedroom flag is false at the start and true once the picked key has had its 60 steps
        // to go; the second floor flag stays false.
        Assert.False(KeySystem.instance.keyItemBedroom);
        Step("1 f BedroomKey");
        Step("60");
        Assert.True(KeySystem.instance.keyItemBedroom);
        Assert.False(KeySystem.instance.keyItemSecondFloor);
    }

    [Fact]
    public void BedroomDoorRefusesWithoutItsKeyAndOpensWithIt()
    {
        Level();
        Step("1 f BedroomDoor");
        // Without the key, LockDoorScene loads over MainScene and parks the player at the safe
        // target; within 400 steps it unloads and the player stands at the return target.
        Assert.Equal(new[] { "MainScene", "LockDoorScene" }, Loaded);
        Near(At("BedroomDoor.safeTarget"), PlayerAt);
        Step("400");
        Near(At("BedroomDoor.returnTarget"), PlayerAt);
        Assert.Equal(new[] { "MainScene" }, Loaded);
        Step("1 f BedroomKey");
        Step("60");
        // With the key and 100 stamina, OpenDoorScene ends within 510 steps with the player at
        // Target, stamina at 600 and the closed door swapped for the open one.
        StaminaBar.instance.CurrentStamina = 100;
        Step("1 f BedroomDoor");
        Assert.Equal(new[] { "MainScene", "OpenDoorScene" }, Loaded);
        Step("510");
        Near(At("BedroomDoor.Target"), PlayerAt);
        Assert.Equal(600, StaminaBar.instance.CurrentStamina);
        Assert.Null(Find("BedroomDoor"));
        Assert.NotNull(Find("BedroomDoorOpen"));
    }

    [Fact]
    public void DoorAndLaddersPlayTheirScenesAndMoveThePlayer()
    {
        Level();
        // The plain door hides the UI, parks the player, and within 420 steps sets it at Target
        // with stamina 600; the up ladder moves the player likewise within 600 steps.
        StaminaBar.instance.CurrentStamina = 100;
        Step("1 f Door");
        Assert.Equal(new[] { "MainScene", "DoorScene" }, Loaded);
        Assert.Null(Find("UI"));
        Near(At("Door.safeTarget"), PlayerAt);
        Step("420");
        Near(At("Door.Target"), PlayerAt);
        Assert.Equal(600, StaminaBar.instance.CurrentStamina);
        Step("1 f LadderUp");
        Assert.Contains("UpLadderScene", Loaded);
        Near(At("LadderUp.safeTarget"), PlayerAt);
        Step("600");
        Near(At("LadderUp.Target"), PlayerAt);
    }

    [Fact]
    public void DoorAndLadderScenesPlayThenUnloadThemselves()
    {
        // Each entry gives a scene, the step count by which its sound must be on, and the count
        // around which it unloads itself.
        var scenes = new (string name, int soundAt, int end)[]
        {
            ("DoorScene", 20, 438), ("OpenDoorScene", 125, 570), ("LockDoorScene", 90, 288),
            ("UpLadderScene", 100, 570), ("DownLadderScene", 100, 570)
        };
        foreach ((string name, int soundAt, int end) in scenes)
        {
            SceneManager.LoadScene(name, LoadSceneMode.Additive);
            AudioSource sound = Find(name).GetComponent<AudioSource>();
            GameObject door = Find(name + "Door");
            // With a matching Door object the sound must be playing and its animator in some
            // state; otherwise only the sound's enabled flag is checked.
            Step(soundAt.ToString());
            Assert.True(door == null ? sound.enabled : sound.isPlaying && door.GetComponent<Animator>().state != null, name);
            // The scene must still be loaded at end - 5 steps and gone by end + 5, e.g. DoorScene
            // still at 433 and gone by 443.
            Step((end - soundAt - 5).ToString());
            Assert.Contains(name, Loaded);
            Step("10");
            Assert.DoesNotContain(name, Loaded);
        }
    }

    [Fact]
    public void PuzzleWithAllPiecesPassesAndContinues()
    {
        Level();
        Step("1 f PuzzlePiece1 PuzzlePiece2 PuzzlePiece4 PuzzlePiece6 PuzzlePiece9");
        Step("60");
        Step("1 f PuzzleTable");
        Assert.Contains("PuzzleScene", Loaded);
        Assert.Null(Find("UI"));
        Near(At("PuzzleTable.safeTarget"), PlayerAt);
        // Four pieces leave Pass false and the fifth sets it; Continue unloads the puzzle,
        // restores the UI and moves the player to Target1.
        Step("Piece1 Piece2 Piece4 Piece6");
        Assert.False(PuzzleSys.instance.Pass);
        Step("Piece9");
        Assert.True(PuzzleSys.instance.Pass);
        Step("Continue");
        Assert.DoesNotContain("PuzzleScene", Loaded);
        Assert.NotNull(Find("UI"));
        Near(At("PuzzleTable.Target1"), PlayerAt);
    }

    [Fact]
    public void CamerasSwitchLookAtTheirTargetAndFollow()
    {
        Level();
        Transform camera = Find("MainCamera").transform;
        // Pitch 21.8 degrees has a tangent of 0.4, so with yaw 0 the camera looks along +z and
        // down 0.4 units per unit ahead.
        Assert.Equal(21.8f, camera.rotation.eulerAngles.x, 1);
        Assert.Equal(0f, camera.rotation.eulerAngles.y, 1);
        Transform ghost = Find("Ghost").transform;
        float x = ghost.position.x;
        // The ghost moves 1 unit along x in 60 steps; touching the camera zone then swaps the main
        // camera for Camera2.
        Step("60");
        Assert.Equal(x + 1, ghost.position.x, 2);
        Program.Touch(Find("CameraZone"), true);
        Assert.Null(Find("MainCamera"));
        Assert.NotNull(Find("Camera2"));
    }

    [Fact]
    public void TeleportMovesThePlayerToItsTarget()
    {
        Level();
        Step("Teleport");
        Near(At("TeleportTarget"), PlayerAt);
    }

    [Fact]
    public void RevealTriggersShowTheirModelOnce()
    {
        Level();
        SoundTrigger whisper = Find("SoundZone").GetComponent<SoundTrigger>();
        Assert.Null(Find("ScareModel"));
        Assert.False(whisper.soundFx.enabled);
        // Both zones show their models, the whisper sound turns on and each zone removes itself,
        // so each fires once.
        Step("ScareZone SoundZone");
        Assert.NotNull(Find("ScareModel"));
        Assert.NotNull(Find("SoundModel"));
        Assert.True(whisper.soundFx.enabled);
        Assert.Null(Find("ScareZone"));
        Assert.Null(Find("SoundZone"));
        whisper.FadeModel();
        Assert.Null(Find("SoundModel"));
    }

    [Fact]
    public void DraggedItemShowsItsDataFollowsTheMouseAndToggles()
    {
        SceneManager.LoadScene("MainScene");
        // SetData shows the sprite and quantity text, one step moves the follower to
        // Input.mousePosition, and Toggle(false) hides it until Toggle(true).
        MouseFollower follower = Find("MouseFollower").GetComponent<MouseFollower>();
        Sprite sprite = new Sprite();
        follower.SetData(sprite, 3);
        Assert.Same(sprite, Find("ItemImage").GetComponent<Image>().sprite);
        Assert.Equal("3", Find("ItemQuantity").GetComponent<Text>().text);
        Input.mousePosition = new Vector3(120, 80, 0);
        Step("1");
        Near(new Vector3(120, 80, 0), follower.transform.position);
        follower.Toggle(false);
        Assert.Null(Find("MouseFollower"));
        follower.Toggle(true);
        Assert.NotNull(Find("MouseFollower"));
    }
}
