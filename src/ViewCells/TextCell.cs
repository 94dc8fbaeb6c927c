/*
 * Content view that shows a bindable Name string in its TextLabel, copying each new value into the
 * label through a static property-changed callback.
 */
using System;
using MathTools.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.ViewCells
{
    public partial class TextCell : ContentView
    {
        public TextCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts as an empty string, and the callback fires when a set or binding changes the
        /// value.
        /// </summary>
        public static BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(String), typeof(TextCell), defaultValue: "",
            propertyChanged: OnNameChanged);

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        static void OnNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as TextCell;
            // The as-cast yields null for any other bindable type, so only a TextCell's label is
            // written.
            if(control != null)
            {
                control.TextLabel.Text = (string)newValue;
            }
        }
    }
}
