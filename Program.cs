// The text host does Unity's part: it builds the scene, runs frames, takes commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Menu;
using UnityEngine;
using UnityEngine.UI;

// Every button made by Button, keyed by its object. A click runs the action of the first shown key
// whose name matches, and Print lists the shown keys.
Dictionary<GameObject, Action> buttons = new();
Application.identifier = "com.example.things";
// Add sends Awake at once, so each manager's static Link is set as soon as its line runs, before
// anything below uses it.
Add<LevelManager>("LevelManager");
Add<GameManager>("GameManager");
Add<InputManager>("InputManager");
AudioManager audio = Add<AudioManager>("AudioManager");
(audio.musicSource, audio.soundSource) = (Add<AudioSource>("Music"), Add<AudioSource>("Sound"));
(audio.clipMenuMusic, audio.clipLoudSpeaker, audio.clipCorrect, audio.clipWin, audio.clipLoose) =
    (new() { name = "MenuMusic" }, new() { name = "LoudSpeaker" }, new() { name = "Correct" }, new() { name = "Win" }, new() { name = "Loose" });

// The things, hidden until a round spawns them; windows at even places, doors at odd ones.
Add<ItemManager>("ItemManager").Items = Enum.GetValues<ItemManager.eItemList>().Select(type =>
{
    GameObject obj = Child(type.ToString());
    // Items sit in a row at y 5, two apart by enum value: Book at (0, 5, 0), Cup at (4, 5, 0). A
    // drag starts here, and no place lies within the radius of 1 that InputManager uses.
    obj.transform.position = new Vector3((int)type * 2, 5, 0);
    // Print shows an object with a renderer by its sprite's name and position.
    Sprite sprite = obj.AddComponent<SpriteRenderer>().sprite = new() { name = type.ToString() };
    obj.SetActive(false);
    Item item = obj.AddComponent<Item>();
    item.Type = type;
    item.DifferentSprites = type == ItemManager.eItemList.LoudSpeaker ? new[] { sprite, new() { name = "LoudSpeaker off" } } : new[] { sprite };
    return item;
}).ToArray();
// Places sit three apart on x (0, 3, 6, 9, 12), so a drop within a radius of 1 can reach at most
// one of them; place 1 is the door at (3, 0, 0).
Add<PlaceManager>("PlaceManager").Places = Enumerable.Range(0, 5).Select(n =>
{
    Place place = Add<SpriteRenderer>("Place " + n).gameObject.AddComponent<Place>();
    place.PlaceType = (PlaceManager.ePlaceType)(n % 2);
    place.Position = place.transform.position = new Vector3(n * 3, 0, 0);
    // Three status sprites per place, named like "Door 0" to "Door 2"; Print shows the current
    // one, as in "Place 1: Door 0".
    place.sprStatus = Enumerable.Range(0, 3).Select(status => new Sprite { name = place.PlaceType + " " + status }).ToArray();
    return place;
}).ToArray();

// Every screen is created shown; InterfaceManager's Start in the first frame hides them all and
// shows the main menu.
InterfaceManager screens = Add<InterfaceManager>("InterfaceManager");
MainMenu mainMenu = screens.MainMenu = Add<MainMenu>("MainMenu");
mainMenu.btnContinue = Button("Continue", mainMenu, mainMenu.ClickOnPlay);
Button("New Game", mainMenu, mainMenu.ClickOnNewGame);

NewRound newRound = screens.NewRound = Add<NewRound>("NewRound");
newRound.txtRoundNum = Add<Text>("RoundNum", newRound);
newRound.trsItemsContainer = Child("Items", newRound).transform;
// Under a hidden holder, so that only its copies show.
GameObject prefabs = Child("Prefabs");
prefabs.SetActive(false);
// The template item holds an Icon image and a Name text, told apart by tag, which Instantiate
// copies.
newRound.prefabItem = Child("Item", prefabs.transform);
Add<Image>("Icon", newRound.prefabItem.transform).gameObject.tag = "Icon";
Add<Text>("Name", newRound.prefabItem.transform).gameObject.tag = "Name";
Button("Play", newRound, newRound.ClickOnPlay);

GameInterface gameInterface = screens.GameInterface = Add<GameInterface>("GameInterface");
gameInterface.txtTimer = Add<Text>("Timer", gameInterface);
gameInterface.txtThings = Add<Text>("Things", gameInterface);
Add<Tutorial>("Tutorial", gameInterface).gameObject.AddComponent<Text>().text = "Drag each thing onto a window or a door";

GameOver gameOver = screens.GameOver = Add<GameOver>("GameOver");
Button("Try Again", gameOver, gameOver.ClickOnTryAgain);

FinalScreen finalScreen = screens.FinalScreen = Add<FinalScreen>("FinalScreen");
(finalScreen.sprStarOff, finalScreen.sprStarOn) = (new() { name = "StarOff" }, new() { name = "StarOn" });
// Stars are named from 1 but clicked with a zero-based index: "click Star 3" calls ClickOnStar(2).
finalScreen.imgStars = Enumerable.Range(1, 5).Select(n =>
{
    Image star = Button("Star " + n, finalScreen, () => finalScreen.ClickOnStar(n - 1)).AddComponent<Image>();
    star.sprite = finalScreen.sprStarOff;
    return star;
}).ToArray();

Frame(0);
Print();
// Reads commands until input ends and prints the screen after each one, whether it was understood
// or not.
for (string line; (line = Console.ReadLine()) != null; Print())
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // The name is every word after the first, joined by single spaces, so "click New Game" looks
    // for "New Game".
    string command = words.FirstOrDefault(), name = string.Join(' ', words.Skip(1));
    // A hidden or unknown button leaves the click to fall through to the message at the end.
    GameObject button = buttons.Keys.FirstOrDefault(shown => shown.name == name && shown.activeInHierarchy);
    if (command == "click" && button != null)
    {
        buttons[button]();
        // A zero-length frame lets newly shown scripts Start and every script Update without
        // moving the timer.
        Frame(0);
    }
    else if (command == "drag")
    {
        // The item name may be in any letter case; the drag starts from where the item is now.
        Vector3 from = ItemManager.Link.Items[(int)Enum.Parse<ItemManager.eItemList>(words[1], true)].transform.position;
        Vector3 to = PlaceManager.Link.Places[int.Parse(words[2])].Position;
        // Three frames as InputManager reads them: press on the item to pick it up, hold at the
        // place to move it there, and release there to drop it.
        Pointer(from, true, true, false);
        Pointer(to, false, true, false);
        Pointer(to, false, false, true);
    }
    else if (command == "wait")
        for (float time = 0; time < float.Parse(words[1]); time += 0.25f)
            Frame(0.25f);
    else if (command == "remote")
        RemoteSettings.Set(words[1], int.Parse(words[2]));
    else
        Console.WriteLine("Not shown or not a command: " + line);
}

T Add<T>(string name, Component parent = null) where T : Component, new() => Child(name, parent).AddComponent<T>();

GameObject Child(string name, Component parent = null)
{
    GameObject obj = new(name);
    obj.transform.SetParent(parent?.transform);
    return obj;
}

GameObject Button(string name, Component screen, Action click)
{
    GameObject button = Child(name, screen);
    buttons[button] = click;
    return button;
}

void Pointer(Vector3 position, bool down, bool held, bool up)
{
    Input.mousePosition = position;
    (Input.down, Input.held, Input.up) = (down, held, up);
    Frame(0);
}

// Start goes to each script active as the frame begins, then Update to each started one still active.
void Frame(float deltaTime)
{
    Time.deltaTime = deltaTime;
    // The list is taken before any Start runs, so a script shown during Start waits for the next
    // frame's Start.
    foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started).ToArray())
    {
        behaviour.started = true;
        behaviour.Send("Start");
    }
    // Activity is checked as the loop goes, so a script hidden by an earlier Update in this frame
    // gets no Update.
    foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => behaviour.started))
        behaviour.Send("Update");
    UnityEngine.Object.EndFrame();
}

IEnumerable<MonoBehaviour> Behaviours() =>
    GameObject.All.ToArray().Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<MonoBehaviour>());

void Print()
{
    foreach (GameObject obj in GameObject.All.Where(obj => obj.activeInHierarchy))
    {
        SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
        // A renderer gives its sprite's name and position. Otherwise a Text gives its text, and
        // otherwise an Image gives its sprite name. An object with none of these prints nothing.
        string shown = renderer != null ? renderer.sprite.name + " at " + obj.transform.position : obj.GetComponent<Text>()?.text ?? obj.GetComponent<Image>()?.sprite.name;
        if (shown != null)
            Console.WriteLine(obj.name + ": " + shown.Replace('\n', ' '));
    }
    // The extra newline leaves a blank line after each screen, which the tests split on.
    Console.WriteLine("Buttons: " + string.Join(", ", buttons.Keys.Where(button => button.activeInHierarchy).Select(button => button.name)) + "\n");
}
