using System;
using Eagle.UI;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// Runs the tutorial. Each step is a PlayMaker FSM on the prefab "Tutorial/&lt;step&gt;" that the scenes
/// of that step set up (SetUpTutorial) and drive with events (SendEvent); the step is achieved when its
/// FSM ends by destroying its object. A step whose prefab carries no FSM has nothing to play and is
/// passed at once. Progress is kept per character on the device and reported to the server.
/// </summary>
public class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private static readonly string stepPrefabFolder = "Tutorial/";
	private static readonly string coverPrefabPath = "Tutorial/Tutorial Cover";
	private static readonly int stepCount = Enum.GetValues(typeof(TutorialStepID)).Length;

	private int characterId = -1;
	private int progress;
	private bool stepRunning;
	private float stepStartTime;
	private GameObject cover;

	/// <summary>The FSM of the step being played in this scene, or null.</summary>
	public PlayMakerFSM Fsm { get; private set; }

	/// <summary>The first step not achieved yet.</summary>
	public TutorialStepID TutorialStep
	{
		get { return (TutorialStepID)progress; }
	}

	/// <summary>
	/// Loads the character's progress and, while a step is left, the FSM of the current step; then
	/// calls onSetUp (may be null).
	/// </summary>
	public void SetUpTutorial(Action onSetUp = null)
	{
		LoadProgress();
		while (!IsTutorialAchieved() && Fsm == null)
		{
			GameObject prefab = Resources.Load(stepPrefabFolder + TutorialStep) as GameObject;
			if (prefab == null || prefab.GetComponent<PlayMakerFSM>() == null)
			{
				Achieve();
				continue;
			}
			GameObject fsmObject = Instantiate(prefab) as GameObject;
			Fsm = fsmObject.GetComponent<PlayMakerFSM>();
			stepRunning = true;
			stepStartTime = Time.time;
		}
		if (onSetUp != null)
		{
			onSetUp();
		}
	}

	/// <summary>
	/// While a step is played, lays the tutorial's cover (which holds the step's pointers and keeps
	/// other touches off) on the UI camera.
	/// </summary>
	public void AttachCover(Transform uiCamera)
	{
		if (Fsm == null)
		{
			return;
		}
		if (cover != null)
		{
			Destroy(cover);
		}
		cover = UIBehaviour.LoadChildUIFromPath(uiCamera, coverPrefabPath);
	}

	/// <summary>
	/// Sends the event to the step's FSM; nothing happens when no step is played. log writes the event
	/// to the log.
	/// </summary>
	public void SendEvent(string eventName, bool log = true)
	{
		if (Fsm == null)
		{
			return;
		}
		if (log)
		{
			Debug.Log("[Tutorial] " + TutorialStep + ": " + eventName);
		}
		Fsm.SendEvent(eventName);
	}

	/// <summary>True once every step is achieved.</summary>
	public bool IsTutorialAchieved()
	{
		LoadProgress();
		return progress >= stepCount;
	}

	public bool IsTutorialAchieved(TutorialStepID step)
	{
		LoadProgress();
		return progress > (int)step;
	}

	private void Update()
	{
		if (!stepRunning || Fsm != null)
		{
			return;
		}
		stepRunning = false;
		if (cover != null)
		{
			Destroy(cover);
		}
		// The step's FSM destroys its object when the step ends; a scene load since the FSM started
		// took it away with the scene instead, and the step goes on in the next scene.
		bool sceneLoadedSinceStart = Time.time - stepStartTime > Time.timeSinceLevelLoad + 0.001f;
		if (!sceneLoadedSinceStart)
		{
			Achieve();
		}
	}

	private void LoadProgress()
	{
		int id = CurrentCharacterId();
		if (id == characterId)
		{
			return;
		}
		characterId = id;
		progress = PlayerPrefs.GetInt(ProgressKey(id), 0);
		Fsm = null;
		stepRunning = false;
	}

	private void Achieve()
	{
		progress++;
		PlayerPrefs.SetInt(ProgressKey(characterId), progress);
		PlayerPrefs.Save();
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		if (webAPIManager.IsLoggedIn())
		{
			webAPIManager.WebAPI.StartTask(webAPIManager.WebAPI.Interface.SaveTutorialProgressAsync(progress), null, false);
		}
	}

	private static int CurrentCharacterId()
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		return webAPIManager.IsLoggedIn() ? webAPIManager.CharacterInfo.Id : 0;
	}

	private static string ProgressKey(int characterId)
	{
		return "Character." + characterId + ".TutorialProgress";
	}
}
