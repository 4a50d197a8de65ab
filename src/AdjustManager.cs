/*
 * Controls startup and on/off state of the Adjust SDK. EnableAdjust is the entry point. Before the
 * SDK has started, it only stores the preference and, when true, runs a coroutine that
 * instantiates the Adjust prefab from Resources if needed, waits for the end of the frame, builds
 * a production config and calls Adjust.start. Once Started is set, EnableAdjust stores the flag
 * and passes it on through Adjust.setEnabled. The enabled preference lives in Options, not in this
 * component.
 */
using System;
using System.Collections;
using com.adjust.sdk;
using UnityEngine;

public class AdJustManager : Singleton<AdJustManager>
{
	public const string APP_TOKEN_EN_GB = "YOUR_ADJUST_APP_TOKEN_EN_GB";

	public const string APP_TOKEN_EN_IE = "YOUR_ADJUST_APP_TOKEN_EN_IE";

	public const string APP_TOKEN_DE_AT = "YOUR_ADJUST_APP_TOKEN_DE_AT";

	public const string APP_TOKEN_DE_CH = "YOUR_ADJUST_APP_TOKEN_DE_CH";

	public const string APP_TOKEN_INT = "YOUR_ADJUST_APP_TOKEN_INT";

	/// <summary>
	/// Set to true only by StartAdjust; EnableAdjust uses it to choose between starting the SDK and
	/// toggling an already running one.
	/// </summary>
	public bool Started { get; private set; }

	[SerializeField]
	private Adjust m_AdjustInstance;

	[SerializeField]
	private AdjustConfig m_Config;


	//
	// Properties
	//
	private bool IsInitialized
	{
		get
		{
			// True once InitAdJust has found an Adjust component on the instantiated prefab;
			// StartAdjustRoutine checks it so a second prefab copy is not created.
			return (this.m_AdjustInstance != null);
		}
	}

	public bool Enabled
	{
		get
		{
			// Reads true when no value has been stored yet.
			return Options.GetInstance().GetBool("GwjXOHa34B", true);
		}
		private set
		{
			Options.GetInstance().SetBool("GwjXOHa34B", value);
		}
	}

	//
	// Methods
	//
	public void InitAdJust()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Adjust")) as GameObject;

		// The as cast gives null when the instantiated object is not a GameObject; the method then
		// returns and m_AdjustInstance stays as it was.
		if (gameObject == null)
		{
			return;
		}

		this.m_AdjustInstance = gameObject.GetComponent<Adjust>();

		Debug.Log("m_AdjustInstance: " + m_AdjustInstance);

		if (this.m_AdjustInstance != null)
		{
			// Parenting under the manager keeps the Adjust object in this manager's hierarchy, so
			// it is destroyed along with it.
			this.m_AdjustInstance.transform.SetParent(base.transform);
		}
	}

	private void ActivateAdjust()
	{
		StartCoroutine(this.StartAdjustRoutine());
	}

	private void StartAdjust()
	{
		// Every start builds a fresh config with production environment, verbose logging, and
		// event buffering, background sending and deferred deep links all off, replacing any
		// serialized m_Config.
		this.m_Config = AdJustManager.GenerateAdjustConfig(AdjustEnvironment.Production, AdjustLogLevel.Verbose, false, false, false);
		Debug.LogWarning("Starting Adjust in ProductionMode");
		Adjust.start(this.m_Config);
		this.Started = true;
	}

	private IEnumerator StartAdjustRoutine()
	{
		if (!this.IsInitialized)
		{
			this.InitAdJust();
		}

		// Adjust.start runs only after the current frame ends, not in the same call that
		// instantiated the prefab.
		yield return new WaitForEndOfFrame();
		

		this.StartAdjust();
	}

	public void EnableAdjust(bool isEnabled)
	{
		// Before start, only the stored flag changes; passing false neither starts the SDK nor
		// calls setEnabled, so the SDK stays unstarted until a later call passes true.
		if (!this.Started)
		{
			Enabled = isEnabled;
			if (isEnabled) this.ActivateAdjust();
			return;
		}

		Debug.LogWarning(string.Format("Setting Adjust to enabled: {0}", isEnabled.ToString()));

		Enabled = isEnabled;
		
		// Passes the value just written to Options, so the SDK state and the stored preference
		// match.
		Adjust.setEnabled(this.Enabled);
	}

	private static AdjustConfig GenerateAdjustConfig(AdjustEnvironment adjustEnvironment, AdjustLogLevel adjustLogLevel, bool useEventBuffering = false, bool sendInBackground = false, bool launchDeferredDeepLink = false)
	{
		// The EN_GB token is used here whatever the other token constants hold.
		AdjustConfig adjustConfig = new AdjustConfig(APP_TOKEN_EN_GB, adjustEnvironment);
		adjustConfig.setEventBufferingEnabled(useEventBuffering);
		adjustConfig.setLogLevel(adjustLogLevel);
		// Routes the SDK's own log messages to the Unity console.
		adjustConfig.setLogDelegate(delegate(string msg)
		{
			UnityEngine.Debug.Log(msg);
		});
		adjustConfig.setSendInBackground(sendInBackground);
		adjustConfig.setLaunchDeferredDeeplink(launchDeferredDeepLink);

		return adjustConfig;
	}

	private void ApplyConfig(AdjustConfig config)
	{
		// Copies a config onto the component and marks it for manual start; the nullable fields
		// are copied only when set, so otherwise the component keeps its serialized values.
		this.m_AdjustInstance.startManually = true;
		this.m_AdjustInstance.appToken = config.appToken;
		this.m_AdjustInstance.environment = config.environment;
		if (config.eventBufferingEnabled != null)
		{
			this.m_AdjustInstance.eventBuffering = config.eventBufferingEnabled.Value;
		}
		if (config.logLevel != null)
		{
			this.m_AdjustInstance.logLevel = config.logLevel.Value;
		}
		if (config.sendInBackground != null)
		{
			this.m_AdjustInstance.sendInBackground = config.sendInBackground.Value;
		}
		this.m_AdjustInstance.launchDeferredDeeplink = config.launchDeferredDeeplink;
	}
}
