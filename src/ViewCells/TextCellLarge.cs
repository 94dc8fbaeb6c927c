/*
 * Larger variant of the text cell: it binds a Name string and pushes every change into its
 * TextLabelLarge through a static callback, so the label tracks bindings.
 */
using System;
using MathTools.Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.ViewCells
{
    public partial class TextCellLarge : ContentView
    {
        public TextCellLarge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string; the registered callback runs on each change of value, not
        /// on read.
        /// </summary>
        public static BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(String), typeof(TextCellLarge), defaultValue: "",
            propertyChanged: OnNameChanged);

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        static void OnNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as TextCellLarge;
            // A bindable that is not a TextCellLarge casts to null and is ignored here.
            if (control != null)
            {
                control.TextLabelLarge.Text = (string)newValue;
            }
        }
    }
}
