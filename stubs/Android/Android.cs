// Stand-in for Android's API (Mono.Android): only the members TAKUZU calls, for one plain phone
// (1080 x 1920 px at density 3). Starting an activity creates it and runs its OnCreate, as Android
// does; the system's share chooser is replaced by a line on standard output.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.OS
{
	/// <summary>
	/// The state an activity saves; a first start has none.
	/// </summary>
	public class Bundle { }
}

namespace Android.Util
{
	/// <summary>
	/// The screen's size in pixels and its density.
	/// </summary>
	public class DisplayMetrics
	{
		public int WidthPixels = 1080;
		public int HeightPixels = 1920;
		public float Density = 3;
	}
}

namespace Android.Content.Res
{
	/// <summary>
	/// The resources of a context.
	/// </summary>
	public class Resources
	{
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics ();
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Portrait = 1 }

	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content
{
	/// <summary>
	/// Where an app runs: its resources, and the starting of activities.
	/// </summary>
	public class Context
	{
		public Resources Resources { get; } = new Resources ();

		/// <summary>
		/// Creates the activity and runs its OnCreate, as Android does on a first start.
		/// </summary>
		public void StartActivity (Type type)
		{
			var activite = (Activity)Activator.CreateInstance (type);
			activite.OnCreate (null);
		}

		/// <summary>
		/// Stands in for the system's share chooser: writes its title and the shared intent.
		/// </summary>
		public void StartActivity (Intent intent)
		{
			var partage = (Intent)intent.Extras[Intent.ExtraIntent];
			Console.WriteLine ($"Chooser \"{intent.Extras[Intent.ExtraTitle]}\": {partage.Action} {partage.Type}");
			foreach (var extra in partage.Extras)
				Console.WriteLine ($"  {extra.Key} = {extra.Value}");
		}
	}

	/// <summary>
	/// What an activity asks of the system: an action, a type and extras.
	/// </summary>
	public class Intent
	{
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";

		public string Action { get; }
		public string Type { get; private set; }
		public Dictionary<string, object> Extras { get; } = new Dictionary<string, object> ();

		public Intent (string action)
		{
			Action = action;
		}

		public Intent PutExtra (string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra (string name, bool value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent SetType (string type)
		{
			Type = type;
			return this;
		}

		public static Intent CreateChooser (Intent target, string title)
		{
			var chooser = new Intent (ActionChooser);
			chooser.Extras[ExtraTitle] = title;
			chooser.Extras[ExtraIntent] = target;
			return chooser;
		}
	}
}

namespace Android.App
{
	/// <summary>
	/// One screen of the app.
	/// </summary>
	public class Activity : Android.Content.Context
	{
		protected internal virtual void OnCreate (Bundle savedInstanceState) { }
	}

	/// <summary>
	/// How an activity is declared in the manifest.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}
}

namespace Android.Views
{
	/// <summary>
	/// A native view.
	/// </summary>
	public class View
	{
		public View (Android.Content.Context context) { }
	}
}
