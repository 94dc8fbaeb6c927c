// The stand-in phone's screen: it starts the real App and shows the current page as text, and
// takes taps and typing by an element's x:Name, or by the #N shown for one without a name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using MathTools;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class Screen
    {
        public Screen()
        {
            Device.PlatformServices = new PhoneServices();
            DependencyService.Register<ISystemResourcesProvider, PhoneResources>();
            App = new App();
        }

        public App App { get; }

        public Page Page => App.MainPage is NavigationPage navigation ? navigation.CurrentPage : App.MainPage;

        /// <summary>
        /// The page's visible entries, buttons, labels, lists and progress bars in order, each
        /// with the name of the page's field that holds it, or #N for an unnamed entry or button.
        /// </summary>
        public List<(string Name, Element Element)> Elements()
        {
            var names = new Dictionary<object, string>();
            foreach (var field in Page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (typeof(Element).IsAssignableFrom(field.FieldType) && field.GetValue(Page) is object value)
                    names[value] = field.Name;

            var elements = new List<(string, Element)>();
            int unnamed = 0;
            void Walk(Element element)
            {
                if (element is VisualElement visual && !visual.IsVisible)
                    return;
                bool named = names.TryGetValue(element, out var name);
                if (element is Entry || element is Button)
                    elements.Add((named ? name : "#" + ++unnamed, element));
                else if (element is Label || element is ListView || element is ProgressBar)
                    elements.Add((name, element));
                if (!(element is ListView))
                    foreach (var child in ((IElementController)element).LogicalChildren)
                        Walk(child);
            }
            Walk(Page);
            return elements;
        }

        public T Find<T>(string name) where T : Element
        {
            return Elements().Where(e => e.Name == name).Select(e => e.Element).OfType<T>().FirstOrDefault()
                ?? throw new ArgumentException($"no {typeof(T).Name} {name} on the screen");
        }

        /// <summary>
        /// Runs one command: tap NAME, type NAME TEXT or back.
        /// </summary>
        public void Run(string command)
        {
            var words = command.Split(new[] { ' ' }, 3);
            if (words[0] == "tap" && words.Length > 1)
                Find<Button>(words[1]).SendClicked();
            else if (words[0] == "type" && words.Length > 1)
                Find<Entry>(words[1]).Text = words.Length > 2 ? words[2] : "";
            else if (words[0] == "back")
                App.MainPage.Navigation.PopAsync();
            else if (words[0] != "")
                throw new ArgumentException("commands: tap NAME, type NAME TEXT, back, quit");
        }

        public string Render()
        {
            var text = new StringBuilder("== " + Page.Title + " ==\n");
            foreach (var (name, element) in Elements())
            {
                if (element is Entry entry)
                    text.Append($"[{name}: {entry.Text}]\n");
                else if (element is Button button)
                    text.Append($"({name}) {button.Text}\n");
                else if (element is Label label && !string.IsNullOrEmpty(label.Text))
                    text.Append(label.Text + "\n");
                else if (element is ListView list && list.ItemsSource != null)
                    foreach (var item in list.ItemsSource)
                        text.Append("  " + item + "\n");
                else if (element is ProgressBar bar)
                    text.Append($"progress {bar.Progress:P0}\n");
            }
            return text.ToString();
        }
    }
}
