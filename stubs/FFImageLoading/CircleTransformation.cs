// Stand-in for FFImageLoading.Transformations' CircleTransformation: marks the image as cropped to a circle.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public string Key => "CircleTransformation";

        public LoadedImage Transform(LoadedImage image)
        {
            image.Transformations.Add(Key);
            return image;
        }
    }
}
