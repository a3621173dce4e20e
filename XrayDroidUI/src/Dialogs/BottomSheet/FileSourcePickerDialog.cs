/*
 * Presents three source options in a bottom sheet and turns a tap on one of them into a
 * SourceClickEvent for OnElementClick subscribers. Labels live in fields and are copied into the
 * TextViews when OnCreateView finds them, or set directly by the property setters once those views
 * exist. Tap handling is wired only between OnResume and OnPause. Each of the three private
 * handlers reports a fixed Element value: the camera row as Camera, the gallery row as Gallery,
 * and the document row as Document.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    /// <summary>
    /// Carries which source row was tapped and the dialog that raised the tap; only this assembly
    /// can construct it.
    /// </summary>
    public class SourceClickEvent
    {
        public readonly FileSourcePickerDialog Dialog;
        public readonly Element ClickedElement;

        internal SourceClickEvent(Element element, FileSourcePickerDialog dialog)
        {
            Dialog = dialog;
            ClickedElement = element;
        }

        public enum Element
        {
            Camera, Gallery, Document
        }
    }

    public class FileSourcePickerDialog : BaseBottomDialogFragment
    {
        // Texts
        private string cameraText;

        private string galleryText;

        private string documentText;

        // Main Layout containers

        private RelativeLayout CameraLayout;

        private RelativeLayout GalleryLayout;

        private RelativeLayout DocumentLayout;

        // Text fields
        protected TextView CameraView;
        protected TextView GalleryView;
        /// <summary>
        /// All three text views are null before OnCreateView, which is why each text setter checks
        /// before assigning.
        /// </summary>
        protected TextView DocumentView;

        // Click event
        private EventHandler<SourceClickEvent> onElementClick;

        // Properties
        public string CameraText
        {
            get { return cameraText; }
            set
            {
                // The field keeps the value for OnCreateView even when the view is not created
                // yet; a label that already exists is updated immediately.
                cameraText = value;
                if (CameraView != null)
                {
                    CameraView.Text = cameraText;
                }
            }
        }

        public string GalleryText
        {
            get { return galleryText; }
            set
            {
                galleryText = value;
                if (GalleryView != null)
                {
                    GalleryView.Text = galleryText;
                }
            }

        }


        public string DocumentText
        {
            get { return documentText; }
            set
            {
                documentText = value;
                if (DocumentView != null)
                {
                    DocumentView.Text = documentText;
                }
            }
        }

        protected override int ResourceLayoutId => Resource.Layout.dialog_fileSource_picker;
        protected override int TitleViewId => Resource.Id.fileSource_dialog_title;

        // Events
        public event EventHandler<SourceClickEvent> OnElementClick
        {
            add
            {
                // Delegates already in the invocation list are ignored, so adding one handler
                // twice still delivers each event once.
                if (onElementClick == null || !onElementClick.GetInvocationList().Contains(value))
                {
                    onElementClick += value;
                }
            }

            remove
            {
                onElementClick -= value;
            }
        }

        /// <summary>
        /// The constructor only forwards the title and dismiss callback; labels come from the three
        /// text properties.
        /// </summary>
        public FileSourcePickerDialog(string title, Action<BottomSheetDialogFragment> onDismiss = null) : base(title, onDismiss)
        {
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Set up the layout references
            CameraLayout = view.FindViewById<RelativeLayout>(Resource.Id.camera_layout);
            GalleryLayout = view.FindViewById<RelativeLayout>(Resource.Id.gallery_layout);
            DocumentLayout = view.FindViewById<RelativeLayout>(Resource.Id.document_layout);

            // Set up the text references
            CameraView = CameraLayout.FindViewById<TextView>(Resource.Id.dialog_title_camera);
            // Labels are searched within their row layouts rather than the whole view, so the row
            // lookups above must come first.
            GalleryView = GalleryLayout.FindViewById<TextView>(Resource.Id.dialog_title_gallery);
            DocumentView = DocumentLayout.FindViewById<TextView>(Resource.Id.dialog_title_document);

            // Assign all UI values
            CameraView.Text = cameraText;
            // Pushes text assigned before view creation onto the labels just found.
            GalleryView.Text = galleryText;
            DocumentView.Text = documentText;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Paired with the removals in OnPause, so handlers are attached once per resume and no
            // taps are reported while paused.
            CameraLayout.Click += InnerCameraClickHanlder;
            DocumentLayout.Click += InnerDocumentClickHanlder;
            GalleryLayout.Click += InnerGalleryClickHandler;
        }

        public override void OnPause()
        {
            base.OnPause();
            CameraLayout.Click -= InnerCameraClickHanlder;
            DocumentLayout.Click -= InnerDocumentClickHanlder;
            GalleryLayout.Click -= InnerGalleryClickHandler;
        }

        private void InnerCameraClickHanlder(object sender, EventArgs clickArgs)
        {
            // The sender is the tapped row layout; the payload adds the source kind and this
            // dialog.
            var eventArgs = new SourceClickEvent(SourceClickEvent.Element.Camera, this);
            onElementClick?.Invoke(sender, eventArgs);
        }

        private void InnerDocumentClickHanlder(object sender, EventArgs clickArgs)
        {
            var eventArgs = new SourceClickEvent(SourceClickEvent.Element.Document, this);
            onElementClick?.Invoke(sender, eventArgs);
        }

        private void InnerGalleryClickHandler(object sender, EventArgs clickArgs)
        {
            var eventArgs = new SourceClickEvent(SourceClickEvent.Element.Gallery, this);
            onElementClick?.Invoke(sender, eventArgs);
        }
    }
}
