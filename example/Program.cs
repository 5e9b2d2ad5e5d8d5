// Plays the engine's part for one scene of the game's scripts, wired as the editor would
// wire them, and prints what they do. Physics is not rebuilt: the hits are delivered by hand.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 2, -10);

var game = new GameObject("Canvas").AddComponent<GameManager>();
game.scoreText = new GameObject("Score").AddComponent<TextMeshProUGUI>();
game.highScoreText = new GameObject("High Score").AddComponent<TextMeshProUGUI>();
game.collectedCoinsText = new GameObject("Coins").AddComponent<TextMeshProUGUI>();

var balloon = new GameObject("Balloon") { tag = "Balloon" };
balloon.AddComponent<BalloonController>().swipeSound = new AudioClip { name = "swipe" };

var coinManager = new GameObject("Coin Manager").AddComponent<CoinManager>();
coinManager.gameManager = game;
coinManager.golpopaudioevent = new UnityEvent();
coinManager.golpopaudioevent.AddListener(() => Console.WriteLine("coin sound"));
var coin = new GameObject("Coin");
coin.AddComponent<Coin>().coinManager = coinManager;
var player = new GameObject("Player") { tag = "Player" }.AddComponent<Collider>();

var destroyer = new GameObject("Balloon Destroyer").AddComponent<BalloonDestroyer>();
destroyer.destroySound = new AudioClip { name = "pop" };
var stick = new GameObject("Stick") { tag = "Stick" };

// Three seconds at 60 frames a second, the mouse held to the right of the screen's centre
Input.mouseHeld = true;
Input.mousePosition = new Vector3(Screen.width * 0.75f, Screen.height / 2, 0);
for (int frame = 1; frame <= 180; frame++)
{
    Engine.Frame(1 / 60f);
    if (frame == 60) coin.SendMessage("OnTriggerEnter", player);
    if (frame == 120) balloon.SendMessage("OnCollisionEnter", new Collision(stick));
    if (frame % 60 == 0) Console.WriteLine($"{Time.time:F1} s: balloon at {balloon.transform.position}");
}
destroyer.gameObject.SendMessage("OnCollisionEnter", new Collision(balloon));

Console.WriteLine($"score {game.scoreText.text}, high score {game.highScoreText.text}, coins {game.collectedCoinsText.text}");
