/*
 * Shows a list whose height follows its content size, and runs a bindable command for each tapped
 * item. ContentSize is meant to be bound one way to source, and its setter is the entry point.
 * OnSizeChanged and the OnPropertyChanged override both write the cached width and height fields.
 * When Autosize is on and the cached height differs, the override copies the height into
 * HeightRequest and MinimumHeightRequest. It then raises ContentSizeWidth or ContentSizeHeight for
 * whichever part changed.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.Controls
{
    public class CustomListView : ListView
    {

        /// <summary>
        /// When false, ContentSize changes only go to the base handler: no height requests and no
        /// extra notifications.
        /// </summary>
        public bool Autosize = true;
        public CustomListView()
        {
            // With no ItemClickCommand bound, a tap does nothing; otherwise the tapped item is the
            // command parameter.
            ItemTapped += (sender, e) => ItemClickCommand?.Execute(e.Item);
        }
        public CustomListView(ListViewCachingStrategy cachingStrategy) : base(cachingStrategy)
        {
            ItemTapped += (sender, e) => ItemClickCommand?.Execute(e.Item);
        }
        /// <summary>
        /// Last seen content size; the override compares against these so it acts only on a change.
        /// </summary>
        double contentSizeWidth;
        double contentSizeHeight;

        public static BindableProperty ContentSizeProperty =
    BindableProperty.Create(propertyName: nameof(ContentSize),
                            returnType: typeof(Size),
                            declaringType: typeof(CustomListView),
                            defaultBindingMode: BindingMode.OneWayToSource,
                            propertyChanged: OnSizeChanged);

        public Size ContentSize
        {
            get => (Size)GetValue(ContentSizeProperty);
            set => SetValue(ContentSizeProperty, value);
        }

        public static readonly BindableProperty ItemClickCommandProperty =
    BindableProperty.Create(propertyName: nameof(ItemClickCommand),
                            returnType: typeof(ICommand),
                            declaringType: typeof(CustomListView));

        public ICommand ItemClickCommand
        {
            get => (ICommand)GetValue(ItemClickCommandProperty);
            set => SetValue(ItemClickCommandProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == "ContentSize" && Autosize)
            {
                if (ContentSize.Width != contentSizeWidth)
                {
                    contentSizeWidth = ContentSize.Width;
                    OnPropertyChanged(nameof(ContentSize) + "Width");
                }

                if (ContentSize.Height != contentSizeHeight)
                {
                    contentSizeHeight = ContentSize.Height;
                    // Example: content height 240 gives HeightRequest and MinimumHeightRequest
                    // 240, so the list is exactly as tall as its rows.
                    HeightRequest = contentSizeHeight;
                    MinimumHeightRequest = contentSizeHeight;
                    OnPropertyChanged(nameof(ContentSize) + "Height");
                   
                }
            }

            base.OnPropertyChanged(propertyName);
        }

        private static void OnSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CustomListView control)
            {
                var size = (Size)newValue;
                control.contentSizeWidth = size.Width;
                control.contentSizeHeight = size.Height;
            }
        }
    }
}
