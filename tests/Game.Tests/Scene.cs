// Scene helpers for the tests: each test starts afresh in a scene of the build's list and lays out
// its objects as the level's scene file would.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest(string scene = "Level1")
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".json");
        Host.Reset(scene);
    }

    // A GameObject with the given components, awake before it is returned.
    protected static GameObject Obj(string name, params Type[] components) { GameObject go = null; Host.Build(() => go = new GameObject(name, components)); return go; }

    // A component on a new GameObject, its fields set by init before Awake, as the inspector would.
    protected static T Add<T>(string name, Action<T> init = null, params Type[] others) where T : Component
    {
        T c = null;
        Host.Build(() =>
        {
            var go = new GameObject(name, others);
            c = go.AddComponent<T>();
            init?.Invoke(c);
        });
        return c;
    }

    // The player as levels have it: tagged Player, with a body and a collider.
    protected static GameObject Player() { var p = Obj("Player", typeof(Rigidbody2D), typeof(BoxCollider2D)); p.tag = "Player"; return p; }

    protected static void Enter(GameObject target, GameObject other) { target.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>()); }
    protected static void Hit(GameObject target, GameObject other) { target.SendMessage("OnCollisionEnter2D", new Collision2D(other.GetComponent<Collider2D>())); }

    // A Door as levels have it: closed, with its sprites and collider.
    protected static Door Door(bool open = false) => Add<Door>("Door", d => { d.Opend = open; d.opened = new Sprite(); d.closed = new Sprite(); }, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource));
}
