// Stand-in for FFImageLoading (ImageService, Config, Work): fetches images with the configured HttpClient and sets them on ImageViews.
using System;
using System.Collections.Generic;
using System.Net.Http;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;
using FFImageLoading.Config;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public interface IImageService
    {
        void Initialize(Configuration configuration);

        TaskParameter LoadUrl(string url);
    }

    public class ImageService : IImageService
    {
        static readonly HttpClient defaultClient = new HttpClient();

        Configuration configuration = new Configuration();

        public static IImageService Instance { get; } = new ImageService();

        /// <summary>
        /// Loads started afterwards use this configuration's HttpClient.
        /// </summary>
        public void Initialize(Configuration configuration)
        {
            this.configuration = configuration;
        }

        public TaskParameter LoadUrl(string url)
        {
            return new TaskParameter(url, configuration.HttpClient ?? defaultClient);
        }
    }

    /// <summary>
    /// What a load sets on the ImageView: the fetched bytes, their format ("png", "jpeg", "gif",
    /// "bmp", "webp" or "svg") and the transformations applied. Nothing is drawn.
    /// </summary>
    public class LoadedImage : Drawable
    {
        public LoadedImage() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
        }

        public string Source { get; set; }

        public string Format { get; set; }

        public byte[] Data { get; set; }

        public List<string> Transformations { get; } = new List<string>();
    }
}

namespace FFImageLoading.Config
{
    public class Configuration
    {
        public HttpClient HttpClient { get; set; }
    }
}

namespace FFImageLoading.Work
{
    /// <summary>
    /// Turns fetched bytes into the image to show; throws BadImageFormatException when the bytes
    /// are not an image of its kind.
    /// </summary>
    public interface IDataResolver
    {
        LoadedImage Decode(string source, byte[] data);
    }

    public interface ITransformation
    {
        string Key { get; }

        LoadedImage Transform(LoadedImage image);
    }

    public class TaskParameter
    {
        readonly string url;
        readonly HttpClient client;
        readonly List<ITransformation> transformations = new List<ITransformation>();
        Action<Exception> onError;
        IDataResolver dataResolver = new BitmapDataResolver();
        IDataResolver loadingPlaceholderDataResolver;

        internal TaskParameter(string url, HttpClient client)
        {
            this.url = url;
            this.client = client;
        }

        public TaskParameter Error(Action<Exception> action)
        {
            onError = action;
            return this;
        }

        public TaskParameter WithCustomDataResolver(IDataResolver resolver)
        {
            dataResolver = resolver;
            return this;
        }

        /// <summary>
        /// Kept for a loading placeholder; no load here names one.
        /// </summary>
        public TaskParameter WithCustomLoadingPlaceholderDataResolver(IDataResolver resolver)
        {
            loadingPlaceholderDataResolver = resolver;
            return this;
        }

        public TaskParameter Transform(ITransformation transformation)
        {
            transformations.Add(transformation);
            return this;
        }

        /// <summary>
        /// Fetches, decodes and transforms the image, then sets it on the view. Work after the
        /// fetch comes back to the caller's synchronization context (the UI thread); any failure
        /// goes to the Error callback instead.
        /// </summary>
        public async void Into(ImageView imageView)
        {
            try
            {
                var data = await client.GetByteArrayAsync(url);
                var image = dataResolver.Decode(url, data);
                foreach (var transformation in transformations)
                    image = transformation.Transform(image);
                imageView.SetImageDrawable(image);
            }
            catch (Exception ex)
            {
                onError?.Invoke(ex);
            }
        }
    }

    /// <summary>
    /// Accepts the bitmap formats Android decodes, told apart by their first bytes.
    /// </summary>
    internal class BitmapDataResolver : IDataResolver
    {
        public LoadedImage Decode(string source, byte[] data)
        {
            string format = null;
            if (StartsWith(data, 0, 0x89, (byte)'P', (byte)'N', (byte)'G'))
                format = "png";
            else if (StartsWith(data, 0, 0xFF, 0xD8, 0xFF))
                format = "jpeg";
            else if (StartsWith(data, 0, (byte)'G', (byte)'I', (byte)'F', (byte)'8'))
                format = "gif";
            else if (StartsWith(data, 0, (byte)'B', (byte)'M'))
                format = "bmp";
            else if (StartsWith(data, 0, (byte)'R', (byte)'I', (byte)'F', (byte)'F') && StartsWith(data, 8, (byte)'W', (byte)'E', (byte)'B', (byte)'P'))
                format = "webp";
            if (format == null)
                throw new BadImageFormatException($"{source} is not a bitmap image.");
            return new LoadedImage { Source = source, Format = format, Data = data };
        }

        static bool StartsWith(byte[] data, int offset, params byte[] magic)
        {
            if (data.Length < offset + magic.Length)
                return false;
            for (int i = 0; i < magic.Length; i++)
                if (data[offset + i] != magic[i])
                    return false;
            return true;
        }
    }
}
