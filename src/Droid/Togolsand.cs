using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Content;
using Xamarin.Forms.Xaml;


namespace TAKUZU.Droid
{
    // Cet activitée est l'écran de "débart" 
    // On y lance le MainActivity, qui est l'activitée principale de Xamarin Formes pour aller chercher le Pagemodel et les pages 
    // mais aussi l'activitée de Android pour les fonctions spécifiques de android 
    [Activity(Label = "01 App", Theme = "@style/Theme.Splash", ScreenOrientation = ScreenOrientation.Portrait,
                           MainLauncher = true, NoHistory = true)]
    public class DebartActivite : Activity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // NoHistory drops this splash from the back stack, so Back from the main screen does
            // not return here.
            this.StartActivity(typeof(MainActivity));
        }
    }

    [Activity(Label = "01 App", Icon = "@drawable/MyIcon", Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
   ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
      

        protected override void OnCreate(Bundle bundle)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            // Dividing pixels by density gives device-independent units, e.g. 1080 px at density 3
            // gives 360.
            App.ScreenWidth = (int)(this.Resources.DisplayMetrics.WidthPixels / this.Resources.DisplayMetrics.Density);
            // Set before LoadApplication so App and its pages read real sizes when first built.
            App.ScreenHeight = (int)(this.Resources.DisplayMetrics.HeightPixels / this.Resources.DisplayMetrics.Density);

            // Forms must be initialised before the App object is created.
            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
