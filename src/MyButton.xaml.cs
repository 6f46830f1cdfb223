/*
 * A tappable button built from a label over nested grids that raises Cliquer when the label or the
 * outer grid is tapped. Both share one TapGestureRecognizer, so a tap on either one runs the same
 * handler. The colour properties can only be set, and each pushes its value straight onto one
 * inner control.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TAKUZU {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class MyButton : ContentView {
		
		
		public event EventHandler Cliquer;
		
		public MyButton ()
		{
			this.InitializeComponent ();
			
			var oTapRecognizer = new TapGestureRecognizer();
			oTapRecognizer.Tapped += (s, e) => {
				// With no subscriber attached, the tap is just ignored.
				if (this.Cliquer != null)
				{
					this.Cliquer(this, e); 
				}
			};
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    // On Android the label uses the bundled font file; every other platform keeps
                    // its default font.
                    this.lbl.FontFamily = "times.ttf#Times New Roman";
                    break;
                default:
                    break;
            }

            this.lbl.GestureRecognizers.Add(oTapRecognizer);
            this.GridParent.GestureRecognizers.Add(oTapRecognizer);

        }

        public string LeText
        {
            set { this.lbl.Text = value; }
            get { return this.lbl.Text; }
        }
        public Color CouleurBorder
        {
            set { this.GridParent.BackgroundColor = value; }
        }
        public Color CouleurInterne
        {
            set { this.GridInterne.BackgroundColor = value; }
        }
        public Color CouleurText
        {
            set { this.lbl.TextColor = value; }
        }
    }
}
