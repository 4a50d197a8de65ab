// Plain stand-in of the Adjust SDK (com.adjust.sdk), an analytics service: it keeps the started and enabled state
// and reports it through the config's log delegate, with no network. Not Adjust's code.
using System;
using UnityEngine;

namespace com.adjust.sdk
{
	public enum AdjustEnvironment { Sandbox, Production }

	public enum AdjustLogLevel { Verbose, Info, Warn, Error }

	public class AdjustConfig
	{
		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			this.appToken = appToken;
			this.environment = environment;
		}

		public string appToken { get; }
		public AdjustEnvironment environment { get; }
		public bool? eventBufferingEnabled { get; private set; }
		public AdjustLogLevel? logLevel { get; private set; }
		public bool? sendInBackground { get; private set; }
		public bool launchDeferredDeeplink { get; private set; }
		public Action<string> logDelegate { get; private set; }

		public void setEventBufferingEnabled(bool? value) => eventBufferingEnabled = value;
		public void setLogLevel(AdjustLogLevel? value) => logLevel = value;
		public void setSendInBackground(bool? value) => sendInBackground = value;
		public void setLaunchDeferredDeeplink(bool? value) => launchDeferredDeeplink = value == true;
		public void setLogDelegate(Action<string> value) => logDelegate = value;
	}

	public class Adjust : MonoBehaviour
	{
		/// <summary>
		/// Nothing here reads these inspector fields; the SDK's own component starts itself from
		/// them in Awake unless startManually is set, while this stub starts only through start.
		/// </summary>
		public bool startManually;
		public string appToken;
		public AdjustEnvironment environment;
		public bool eventBuffering;
		public AdjustLogLevel logLevel;
		public bool sendInBackground;
		public bool launchDeferredDeeplink;

		private static AdjustConfig s_Config;
		private static bool s_Enabled;

		public static void start(AdjustConfig config)
		{
			s_Config = config;
			s_Enabled = true;
			Report(string.Format("Adjust started: token {0}, environment {1}", config.appToken, config.environment));
		}

		public static void setEnabled(bool enabled)
		{
			s_Enabled = enabled;
			Report("Adjust enabled: " + enabled);
		}

		public static bool isEnabled() => s_Config != null && s_Enabled;

		private static void Report(string message)
		{
			if (s_Config != null && s_Config.logDelegate != null) s_Config.logDelegate(message);
		}
	}
}
