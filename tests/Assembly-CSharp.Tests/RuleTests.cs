// The rules, branches and error paths that the jobs rest on, each on a path no job test takes.
using System.Collections.Generic;
using System.Linq;
using Inventory.Model;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void AddItemStacksToTheStackSizeGivesUnstackablesASlotEachAndReturnsWhatDidNotFit()
    {
        // Sets the Size property through reflection to 3, so slot limits are reached quickly.
        InventorySo ThreeSlots()
        {
            InventorySo made = ScriptableObject.CreateInstance<InventorySo>();
            typeof(InventorySo).GetProperty("Size").SetValue(made, 3);
            return made;
        }

        InventorySo inventory = ThreeSlots();
        ItemSo potion = ScriptableObject.CreateInstance<ItemSo>();
        potion.IsStackable = true;
        potion.MaxStackSize = 5;
        // Stacks of 5: adding 7 fills one slot and puts 2 in a second; adding 4 tops that up and
        // puts 1 in a third; adding 6 fits only 4 more, so 2 return.
        Assert.Equal(0, inventory.AddItem(potion, 7));
        Assert.Equal(0, inventory.AddItem(potion, 4));
        Assert.Equal(new[] { 5, 5, 1 }, Slots(inventory).Select(slot => slot.quantity));
        Assert.Equal(2, inventory.AddItem(potion, 6));
        Assert.Equal(new[] { 5, 5, 5 }, Slots(inventory).Select(slot => slot.quantity));

        inventory = ThreeSlots();
        var state = new List<ItemParameter> { new ItemParameter { value = 7 } };
        // An unstackable item takes one slot per unit, each with the value 7 from the given state,
        // and the fourth unit is returned.
        Assert.Equal(1, inventory.AddItem(ScriptableObject.CreateInstance<EquippableItemSo>(), 4, state));
        Assert.All(Slots(inventory), slot => Assert.Equal((1, 7f), (slot.quantity, slot.itemState[0].value)));
    }

    [Fact]
    public void HealthBarInjuresAtThirtyPercentDiesAtZeroAndCapsAtMax()
    {
        Level();
        HealthBar health = HealthBar.instance;
        // 31 leaves the player uninjured and 29 injures; -5 is raised to 0 and sets isDeath, and
        // 130 is cut to 100 and clears it again.
        health.CurrentHealth = 31;
        Step("1");
        Assert.False(PlayerControl.instance.isInjured);
        health.CurrentHealth = 29;
        Step("1");
        Assert.True(PlayerControl.instance.isInjured);
        health.CurrentHealth = -5;
        Step("1");
        Assert.True(health.isDeath);
        Assert.Equal(0, health.CurrentHealth);
        health.CurrentHealth = 130;
        Step("1");
        Assert.False(health.isDeath);
        Assert.Equal(100, health.CurrentHealth);
    }

    [Fact]
    public void UseStaminaSpendsAllThatIsLeftButRefusesMore()
    {
        Level();
        // Spending exactly the 1000 held leaves 0, and a further request for 1 is refused rather
        // than going negative.
        StaminaBar.instance.UseStamina(1000);
        Assert.Equal(0, StaminaBar.instance.CurrentStamina);
        StaminaBar.instance.UseStamina(1);
        Assert.Equal(0, StaminaBar.instance.CurrentStamina);
    }

    [Fact]
    public void NoRunningWithoutStaminaAndNoMovingWhileAimingPickingUpHurtOrDead()
    {
        Level();
        // With no stamina, shift and w only walk, 1 unit in 30 steps; then aiming, a pickup in
        // progress, GetDamage and death each keep w from moving the player.
        StaminaBar.instance.CurrentStamina = 0;
        Step("30 leftshift w");
        Assert.False(PlayerControl.instance.isRunning);
        Near(new Vector3(0, 0, 1), PlayerAt);
        Step("1 mouse1");
        Step("30 mouse1 w");
        Near(new Vector3(0, 0, 1), PlayerAt);
        Step("70");
        PickupSystem.instance.IsPickup = true;
        Step("30 w");
        Near(new Vector3(0, 0, 1), PlayerAt);
        Step("120");
        HealthBar.instance.GetDamage = true;
        Step("30 w");
        Near(new Vector3(0, 0, 1), PlayerAt);
        HealthBar.instance.GetDamage = false;
        HealthBar.instance.CurrentHealth = 0;
        Step("30 w");
        Near(new Vector3(0, 0, 1), PlayerAt);
    }

    [Fact]
    public void DoorsWithoutTheirKeyRefuseAndTheLockedDoorOnlyThen()
    {
        Level();
        // Without keys both doors load LockDoorScene and return the player within 400 steps; with
        // the bedroom key, LockedDoor loads no lock scene and the player stays at its return
        // target.
        Step("1 f SecondFloorDoor");
        Assert.Contains("LockDoorScene", Loaded);
        Step("400");
        Near(At("SecondFloorDoor.returnTarget"), PlayerAt);
        Assert.NotNull(Find("SecondFloorDoor"));
        Step("1 f LockedDoor");
        Assert.Contains("LockDoorScene", Loaded);
        Step("400");
        Near(At("LockedDoor.returnTarget"), PlayerAt);
        Step("1 f BedroomKey");
        Step("60");
        Step("1 f LockedDoor");
        Assert.DoesNotContain("LockDoorScene", Loaded);
        Near(At("LockedDoor.returnTarget"), PlayerAt);
    }

    [Fact]
    public void ContinueWithoutAPassShowsTheNoticeAndExitReturnsToTarget()
    {
        Level();
        // Only picked pieces appear; Continue without a pass shows the notice for under 60 steps
        // and keeps the puzzle open, while Exit moves the player to Target, not Target1.
        Step("1 f PuzzlePiece1");
        Step("60");
        Step("1 f PuzzleTable");
        Assert.NotNull(Find("Piece1"));
        Assert.Null(Find("Piece2"));
        Step("Piece1");
        Step("Continue");
        Assert.NotNull(Find("NotPass"));
        Assert.Contains("PuzzleScene", Loaded);
        Step("60");
        Assert.Null(Find("NotPass"));
        Step("Exit");
        Assert.DoesNotContain("PuzzleScene", Loaded);
        Near(At("PuzzleTable.Target"), PlayerAt);
    }

    [Fact]
    public void EnemyIsHitOnlyWhileAttackEnemyHoldsAndDoesNotAttackWhileHit()
    {
        Level();
        EnemyScript enemy = EnemyScript.instance;
        Collider hitBox = WeaponControl.instance.GetComponent<Collider>();
        float full = enemy.CurrentEnemyHealth;
        // A hit needs AttackEnemy set during the weapon's contact; the player's contact in that
        // step starts no enemy attack, and no damage follows in 40 steps.
        enemy.OnTriggerStay(hitBox);
        Step("1");
        Assert.Equal(full, enemy.CurrentEnemyHealth);
        WeaponControl.instance.AttackEnemy = true;
        enemy.OnTriggerStay(hitBox);
        enemy.OnTriggerStay(PlayerControl.instance.GetComponent<Collider>());
        Step("1");
        Assert.Equal(full - WeaponControl.instance.attackDamage, enemy.CurrentEnemyHealth);
        Assert.False(enemy.attackPlayer);
        Step("40");
        Assert.False(HealthBar.instance.GetDamage);
    }

    [Fact]
    public void DeadPlayerIsIgnoredByDoorsAndTheTeleport()
    {
        Level();
        HealthBar.instance.CurrentHealth = 0;
        Step("1");
        // With f held and the player dead, each door, ladder, table and the teleport gets the
        // player's contact yet loads no scene and leaves the player at the origin.
        Input.Hold("f");
        foreach (string name in new[] { "Door", "BedroomDoor", "SecondFloorDoor", "LockedDoor", "LadderUp", "PuzzleTable", "Teleport" })
        {
            Find(name).SendMessage("OnTriggerStay", PlayerControl.instance.GetComponent<Collider>());
        }
        Assert.Equal(new[] { "MainScene" }, Loaded);
        Near(Vector3.zero, PlayerAt);
    }

    [Fact]
    public void FullInventoryLeavesTheRestOnTheItemAndShowsTheNoticeForThreeSeconds()
    {
        Level();
        Item piece = Find("PuzzlePiece1").GetComponent<Item>();
        // After nine keys only 5 of the 7 pieces fit, so 2 stay on the item, which remains, and
        // the full notice is gone within 185 steps.
        PickupSystem.instance.InventoryData.AddItem(Find("SecondFloorKey").GetComponent<Item>().inventoryItem, 9);
        piece.Quantity = 7;
        Step("1 f PuzzlePiece1");
        Assert.Equal(2, piece.Quantity);
        Assert.NotNull(Find("PuzzlePiece1"));
        Assert.NotNull(Find("InventoryFull"));
        Step("185");
        Assert.Null(Find("InventoryFull"));
    }
}
