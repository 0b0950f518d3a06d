/*
 * Exercises Drag's mouse events, Drag3d's trough setup, mouse following, feeding and selling, and
 * the wateringPlants progress bar. Tests set static field and mode values before adding a
 * component, and send mouse and trigger messages directly with SendMessage. EngineHost.Run
 * advances engine time to reach delayed effects such as the level-complete panel. Results are read
 * from PlayerPrefs, enabled flags and which objects are active.
 */
using UnityEngine;
using Xunit;

public class LevelTests : NewScene
{
    [Fact]
    public void DragRaisesItsEventsAndSnapsBackWhereThePressBegan()
    {
        // The first Run already raises ActionDownEvent once before any press, which is why down
        // ends at 2.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        Drag drag = Add<Drag>("bucket");
        drag.gameObject.AddComponent<BoxCollider2D>();
        int down = 0, move = 0, up = 0;
        drag.ActionDownEvent += () => down++;
        drag.ActionMoveEvent += () => move++;
        drag.ActionUpEvent += () => up++;
        EngineHost.Run(0.0625f);
        Assert.Equal(1, down);

        drag.transform.position = new Vector3(5f, 6f, 0f);
        drag.gameObject.SendMessage("OnMouseDown");
        drag.transform.position = new Vector3(9f, 9f, 0f);
        drag.gameObject.SendMessage("OnMouseDrag");
        // The cursor is hidden just before release so the assertion shows OnMouseUp restoring it.
        // The object, moved to (9, 9) while dragging, ends back at (5, 6), where OnMouseDown ran.
        Cursor.visible = false;
        drag.gameObject.SendMessage("OnMouseUp");

        Assert.Equal(new int[] { 2, 1, 1 }, new int[] { down, move, up });
        Assert.True(Cursor.visible);
        Assert.Equal(5f, drag.transform.position.x);
        Assert.Equal(6f, drag.transform.position.y);
    }

    /// <summary>
    /// Troughs start disabled and planes start hidden, so any enabled or active state seen later
    /// comes from Drag3d.
    /// </summary>
    static Drag3d Item(string field, string mode)
    {
        selectionOfField.field = field;
        modeSelection.mode = mode;
        Drag3d item = Add<Drag3d>("food");
        item.gameObject.AddComponent<MeshRenderer>();
        item.trough1 = Add<BoxCollider>("trough1").gameObject;
        item.trough2 = Add<BoxCollider>("trough2").gameObject;
        item.trough1.GetComponent<BoxCollider>().enabled = false;
        item.trough2.GetComponent<BoxCollider>().enabled = false;
        item.greenPlane1 = new GameObject("greenPlane1");
        item.greenPlane2 = new GameObject("greenPlane2");
        item.levelComplete = new GameObject("levelComplete");
        foreach (GameObject hidden in new GameObject[] { item.greenPlane1, item.greenPlane2, item.levelComplete })
        {
            hidden.SetActive(false);
        }
        return item;
    }

    [Theory]
    [InlineData("field2", true, false)]
    [InlineData("field3", false, true)]
    [InlineData("field5", false, false)]
    public void Drag3dEnablesTheTroughOfTheChosenField(string field, bool first, bool second)
    {
        // field2 enables only trough1, field3 enables only trough2, and field5 enables neither.
        Drag3d item = Item(field, "feed");

        EngineHost.Run(0.0625f);

        Assert.Equal(first, item.trough1.GetComponent<BoxCollider>().enabled);
        Assert.Equal(second, item.trough2.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void Drag3dFollowsTheMouseAtDepth127()
    {
        Camera camera = Add<Camera>("Main Camera");
        camera.gameObject.tag = "MainCamera";
        // The camera is at z = -10 and the item is expected at 117, which is -10 + 127. x and y
        // take the mouse's 3 and 4.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Drag3d item = Item("field1", "feed");
        Input.mousePosition = new Vector3(3f, 4f, 0f);

        item.gameObject.SendMessage("OnMouseDrag");

        Assert.Equal(3f, item.transform.position.x);
        Assert.Equal(4f, item.transform.position.y);
        Assert.Equal(117f, item.transform.position.z);
    }

    [Theory]
    [InlineData("trough", "CowFood", "greenPlane1")]
    [InlineData("trough1", "GoatFood", "greenPlane2")]
    [InlineData("trough2", "ChickenFood", "greenPlane1")]
    public void Drag3dFeedsATroughAndCompletesTheLevel(string tag, string food, string plane)
    {
        // The tag trough feeds CowFood into greenPlane1, trough1 feeds GoatFood into greenPlane2,
        // and trough2 feeds ChickenFood into greenPlane1. Only the plain trough tag sets
        // FirstFeed.
        Drag3d item = Item("field1", "feed");
        PlayerPrefs.SetInt(food, 5);
        // Finishing the level wraps levelNumber2 from 4 to 0 and leaves levelNumber3 at 3.
        PlayerPrefs.SetInt("levelNumber2", 4);
        PlayerPrefs.SetInt("levelNumber3", 3);
        Collider trough = Add<BoxCollider>("troughCollider");
        trough.gameObject.tag = tag;

        item.gameObject.SendMessage("OnTriggerStay", trough);

        Assert.Equal(0, PlayerPrefs.GetInt(food));
        Assert.Equal(tag == "trough" ? 1 : 0, PlayerPrefs.GetInt("FirstFeed"));
        // GameObject.Find returns only active objects, so this lookup works only if the feed
        // turned the plane on.
        Assert.True(GameObject.Find(plane).activeSelf);
        Assert.False(item.GetComponent<MeshRenderer>().enabled);
        Assert.False(item.levelComplete.activeSelf);
        EngineHost.Run(1.0625f);
        Assert.True(item.levelComplete.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("levelNumber2"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelNumber3"));
    }

    [Theory]
    [InlineData("field4", "SunflowerForSale", "levelNumber4")]
    [InlineData("field5", "PumpkinForSale", "levelNumber5")]
    [InlineData("field6", "CabbageForSale", "levelNumber6")]
    public void Drag3dSellsTheCropOfTheChosenField(string field, string crop, string counter)
    {
        Drag3d item = Item(field, "harvest");
        // All three crops start at 7. A total of 14 afterwards shows that only the chosen crop
        // dropped to 0.
        foreach (string key in new string[] { "SunflowerForSale", "PumpkinForSale", "CabbageForSale" })
        {
            PlayerPrefs.SetInt(key, 7);
        }
        PlayerPrefs.SetInt(counter, 2);
        Collider shop = Add<BoxCollider>("sellingPoint");
        shop.gameObject.tag = "selling";

        item.gameObject.SendMessage("OnTriggerStay", shop);

        Assert.Equal(0, PlayerPrefs.GetInt(crop));
        Assert.Equal(0, PlayerPrefs.GetInt(counter));
        Assert.Equal(14, PlayerPrefs.GetInt("SunflowerForSale") + PlayerPrefs.GetInt("PumpkinForSale") + PlayerPrefs.GetInt("CabbageForSale"));
        Assert.False(item.greenPlane2.activeSelf);
        Assert.True(item.GetComponent<MeshRenderer>().enabled);
        EngineHost.Run(1.0625f);
        Assert.True(item.levelComplete.activeSelf);
    }

    [Fact]
    public void WateringPlantsGrowsTheBarSwapsThePlaneAndCompletesTheLevel()
    {
        RectTransform bar = Add<RectTransform>("progressbar");
        bar.sizeDelta = new Vector2(0f, 10f);
        wateringPlants watering = Add<wateringPlants>("watering");
        GameObject[] water = { new GameObject("water1"), new GameObject("water2"), new GameObject("water3"), new GameObject("water4") };
        watering.water1 = water[0];
        watering.water2 = water[1];
        watering.water3 = water[2];
        watering.water4 = water[3];
        watering.levelComplete = new GameObject("levelComplete");
        watering.levelComplete.SetActive(false);
        watering.defaultPlane = new GameObject("defaultPlane");
        watering.wateredPlane = new GameObject("wateredPlane");
        watering.wateredPlane.SetActive(false);
        // The flag is static and NewScene does not reset it, so it is cleared here.
        ColliderDetectionForMesh.isLevelCompleted = false;

        EngineHost.Run(1f);
        Assert.Equal(0f, bar.sizeDelta.x);

        buttons.waterPressed = true;
        EngineHost.Run(1f);
        // After one watered second, the width is 16 * 17 / 640, about 0.425, and the height keeps
        // 10.
        Assert.Equal(16f * 17f / 640f, bar.sizeDelta.x, 4);
        Assert.Equal(10f, bar.sizeDelta.y);
        // At about 10.06 watered seconds the planes swap without completion. Completion comes at
        // 15.5 seconds, and the panel half a second later, with every water object hidden.
        EngineHost.Run(9.0625f);
        Assert.True(watering.wateredPlane.activeSelf);
        Assert.False(watering.defaultPlane.activeSelf);
        Assert.False(ColliderDetectionForMesh.isLevelCompleted);

        EngineHost.Run(5.4375f);
        Assert.True(ColliderDetectionForMesh.isLevelCompleted);
        Assert.False(watering.levelComplete.activeSelf);
        EngineHost.Run(0.5f);
        Assert.True(watering.levelComplete.activeSelf);
        Assert.DoesNotContain(water, w => w.activeSelf);
    }
}
