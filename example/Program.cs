// Fait la part d'Android: lance l'activité MainLauncher, qui ouvre MainActivity, Forms, App et
// MainPage. Le jeu tourne, son chrono aussi, jusqu'à ce que l'on appuie sur Entrée.
using System;
using Android.Content;
using TAKUZU.Droid;

new Context ().StartActivity (typeof (DebartActivite));
Console.WriteLine ("TAKUZU is running; press Enter to quit.");
Console.ReadLine ();
