// Stand-in for MediaManager.Forms' VideoView: holds what the XAML sets; the host prints its source.
using Xamarin.Forms;

namespace MediaManager.Forms
{
    public enum RepeatMode { Off, One, All }

    public class VideoView : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(object), typeof(VideoView));

        public object Source
        {
            get => GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool AutoPlay { get; set; }

        public RepeatMode Repeat { get; set; }
    }
}
