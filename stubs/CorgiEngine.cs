// Stand-in for the Corgi Engine and its MoreMountains.Tools: not the engine, only what the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.Tools
{
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        public static T Instance { get; protected set; }
        protected virtual void Awake() => Instance = this as T;
    }

    public static class MMEventManager
    {
        static readonly Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();
        public static void AddListener<T>(Action<T> listener) => listeners[typeof(T)] = Delegate.Combine(listeners.GetValueOrDefault(typeof(T)), listener);
        public static void TriggerEvent<T>(T newEvent) => (listeners.GetValueOrDefault(typeof(T)) as Action<T>)?.Invoke(newEvent);
    }
}

namespace MoreMountains.CorgiEngine
{
    using MoreMountains.Tools;

    public enum PointsMethods { Add }

    public struct CorgiEnginePointsEvent
    {
        public int Points;
        /// <summary>
        /// The points method is dropped, so every event adds points. In Corgi, GameManager can also
        /// set the total.
        /// </summary>
        public CorgiEnginePointsEvent(PointsMethods pointsMethod, int points) { Points = points; }
    }

    public class GameManager : Singleton<GameManager>
    {
        public int Points;
        protected override void Awake()
        {
            base.Awake();
            MMEventManager.AddListener<CorgiEnginePointsEvent>(e => Points += e.Points);
        }
    }

    public class SoundManager : Singleton<SoundManager>
    {
        /// <summary>
        /// Prints the clip's name instead of playing it and ignores location and loop.
        /// </summary>
        public void PlaySound(AudioClip sfx, Vector3 location, bool loop = false) => Console.WriteLine("sound " + sfx.name);
    }

    public class LevelManager : Singleton<LevelManager>
    {
        public void GotoLevel(string levelName) => LoadingSceneManager.LoadScene(levelName);
    }

    public class LoadingSceneManager
    {
        public static void LoadScene(string sceneToLoad) => SceneManager.LoadScene(sceneToLoad);
    }

    public class ButtonActivated : MonoBehaviour
    {
        public bool UnlimitedActivations = true;
        public int MaxNumberOfActivations;
        int numberOfActivations;
        public virtual void TriggerButtonAction() { }
        protected bool CheckNumberOfUses() => UnlimitedActivations || numberOfActivations < MaxNumberOfActivations;
        protected void ZoneActivated() => numberOfActivations++;
    }
}
