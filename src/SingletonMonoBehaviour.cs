/*
 * Base for components with one shared instance per type, found lazily on objects tagged
 * GameController, and kept single in Awake by destroying extra components.
 */
using System;
using UnityEngine;

public abstract class SingletonMonoBehaviour <T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
	protected static T instance;
	protected static readonly string[] findTags = {
			"GameController"
	};

	public static T Instance {
		get {
			if (instance == null) {
				Type type = typeof (T);

				foreach (string tag in findTags) {
					GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(tag);

					for (int i = 0; i < gameObjects.Length; i++) {
						instance = (T)gameObjects[i].GetComponent(type);
						if (instance != null) {
							return instance;
						}
					}
				}

				Debug.LogWarning(string.Format("{0} is not found", type.Name));
			}

			return instance;
		}
	}

	protected virtual void Awake() {
		CheckInstance();
	}

	protected bool CheckInstance() {
		if (instance == null) {
			instance = (T)this;

			return true;
		} else if (Instance == this) {
			return true;
		} else {
			Destroy(this);

			return false;
		}
	}
}
