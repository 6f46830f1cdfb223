// Stand-in for Xamarin.Forms' Android platform (a renderer, not rebuilt): Forms.Init gives Forms
// the services it needs to run without a phone, the activity loads the app, and a native view is
// wrapped in a Forms view. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	/// <summary>
	/// Starts Forms on Android.
	/// </summary>
	public static class Forms
	{
		public static Android.Content.Context Context { get; private set; }

		public static void Init (Android.Content.Context activity, Bundle bundle)
		{
			Context = activity;
			var metrics = activity.Resources.DisplayMetrics;
			Device.Info = new InfoAppareil (metrics);
			Device.PlatformServices = new ServicesPlateforme ();
			DependencyService.Register<ISystemResourcesProvider, RessourcesSysteme> ();
		}

		class InfoAppareil : DeviceInfo
		{
			readonly Android.Util.DisplayMetrics metrics;

			public InfoAppareil (Android.Util.DisplayMetrics metrics)
			{
				this.metrics = metrics;
			}

			public override Size PixelScreenSize => new Size (metrics.WidthPixels, metrics.HeightPixels);
			public override Size ScaledScreenSize => new Size (metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);
			public override double ScalingFactor => metrics.Density;
		}

		class RessourcesSysteme : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources () => new ResourceDictionary ();
		}

		class ServicesPlateforme : IPlatformServices
		{
			public bool IsInvokeRequired => false;
			public string RuntimePlatform => Device.Android;
			public OSAppTheme RequestedTheme => OSAppTheme.Light;

			/// <summary>
			/// There is no UI thread to go back to: the action runs at once.
			/// </summary>
			public void BeginInvokeOnMainThread (Action action) => action ();

			/// <summary>
			/// Calls back every interval until the callback returns false.
			/// </summary>
			public void StartTimer (TimeSpan interval, Func<bool> callback)
			{
				Task.Run (async () => {
					do
						await Task.Delay (interval);
					while (callback ());
				});
			}

			public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
			{
				switch (size) {
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 18;
				case NamedSize.Large: return 22;
				case NamedSize.Caption: return 12;
				case NamedSize.Subtitle: return 16;
				case NamedSize.Title: return 24;
				case NamedSize.Header: return 96;
				default: return 14;
				}
			}

			public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

			public Ticker CreateTicker () => throw new NotSupportedException ();
			public string GetHash (string input) => throw new NotSupportedException ();
			public string GetMD5Hash (string input) => throw new NotSupportedException ();
			public Color GetNamedColor (string name) => Color.Default;
			public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException ();
			public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ();
			public void OpenUriAction (Uri uri) => throw new NotSupportedException ();
			public void QuitApplication () => throw new NotSupportedException ();
			public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest ();
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>
	/// The activity that hosts a Forms application.
	/// </summary>
	public class FormsAppCompatActivity : global::Android.App.Activity
	{
		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		protected void LoadApplication (Application application)
		{
			Application.Current = application;
		}
	}

	/// <summary>
	/// A native view inside a Forms layout.
	/// </summary>
	public class NativeViewWrapper : View
	{
		public global::Android.Views.View NativeView { get; }

		public NativeViewWrapper (global::Android.Views.View nativeView)
		{
			NativeView = nativeView;
		}
	}

	public static class LayoutExtensions
	{
		public static void Add (this IList<View> children, global::Android.Views.View view)
		{
			children.Add (new NativeViewWrapper (view));
		}
	}
}
