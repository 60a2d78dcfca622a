// Stand-in for FFImageLoading (Forms, Transformations, Work): CachedImage is a plain Forms Image.
using System.Collections.Generic;

namespace FFImageLoading.Work {
    public interface ITransformation { }
}

namespace FFImageLoading.Forms {
    public class CachedImage : Xamarin.Forms.Image {
        /// <summary>
        /// Transformations are kept but never applied here, unlike FFImageLoading.
        /// </summary>
        public List<Work.ITransformation> Transformations { get; set; } = new List<Work.ITransformation>();
        public void ReloadImage() { OnPropertyChanged(nameof(Source)); }
    }
}

namespace FFImageLoading.Transformations {
    public class CircleTransformation : Work.ITransformation { }
    public class TintTransformation : Work.ITransformation {
        public string HexColor { get; set; }
        public bool EnableSolidColor { get; set; }
    }
}
