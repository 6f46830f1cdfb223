/*
 * A tappable label-and-image view that raises Cliquer when the label or the outer grid is tapped,
 * then marks itself Active and shows Checked.png. Nothing here ever clears Active or restores the
 * image, so unchecking is up to callers through Checked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TAKUZU {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class MyRadioButton : ContentView {
		
		
		public event EventHandler Cliquer;

        public bool Active;

        public MyRadioButton ()
		{
			this.InitializeComponent ();

            var oTapRecognizer = new TapGestureRecognizer();
            oTapRecognizer.Tapped += (s, e) =>
            {
                if (this.Cliquer != null)
                {
                    this.Cliquer(this, e);
                }
                // Active and the image only change after the handlers run, so a Cliquer handler
                // still sees the previous state.
                this.Active = true;
                this.MyImage.Source = "Checked.png";
            };

            this.lbl.GestureRecognizers.Add(oTapRecognizer);
            this.GridParent.GestureRecognizers.Add(oTapRecognizer);

        }

        public string LeText
        {
            set { this.lbl.Text = value; }
            get { return this.lbl.Text; }
        }

        public ImageSource Checked
        {
            set { this.MyImage.Source = value; }
            get { return this.MyImage.Source; }
        }
    }
}
