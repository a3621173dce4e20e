/*
 * Shows a bottom sheet with three tappable rows and reports which one was tapped as a
 * DefectClickEvent. Row labels are kept in fields so they can be set before or after the view
 * exists. The setters push a label to its TextView once that view has been found, and OnCreateView
 * applies the stored values when it looks the views up. Row click handlers are attached in
 * OnResume and detached in OnPause, so taps reach OnElementClick subscribers only while the dialog
 * is resumed; each handler maps its row to one Element value.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    /// <summary>
    /// Payload naming the tapped row and the dialog instance that raised it; only this assembly can
    /// build it.
    /// </summary>
    public class DefectClickEvent
    {
        public readonly CreateDefectPickerDialog Dialog;
        public readonly Element ClickedElement;

        internal DefectClickEvent(Element element, CreateDefectPickerDialog dialog)
        {
            Dialog = dialog;
            ClickedElement = element;
        }

        public enum Element
        {
            CreateDefect, CreateSubTask, AddSubTask
        }
    }

    public class CreateDefectPickerDialog : BaseBottomDialogFragment
    {
        // Texts
        private string createDefectText;
        private string createSubTaskText;
        private string addSubTaskText;

        // Main Layout containers

        private RelativeLayout CreateDefectLayout;
        private RelativeLayout CreateSubTaskLayout;
        private RelativeLayout AddSubTaskLayout;

        // Text fields
        protected TextView CreateDefectTextView;
        /// <summary>
        /// These text views and CreateDefectTextView stay null until OnCreateView runs; the text
        /// setters check for null before writing to them.
        /// </summary>
        protected TextView CreateSubTaskTextView;
        protected TextView AddSubTaskTextView;

        // Click event
        private EventHandler<DefectClickEvent> onElementClick;

        // Properties
        public string CreateDefectText
        {
            get { return createDefectText; }
            // Stores the value first so a later OnCreateView still applies it, then updates the
            // visible label only if the view has already been created.
            set
            {
                createDefectText = value;
                if (CreateDefectTextView != null)
                {
                    CreateDefectTextView.Text = createDefectText;
                }
            }
        }

        public string CreateSubTaskText
        {
            get { return createSubTaskText; }
            set
            {
                createSubTaskText = value;
                if (CreateSubTaskTextView != null)
                {
                    CreateSubTaskTextView.Text = createSubTaskText;
                }
            }

        }


        public string AddSubTaskText
        {
            get { return addSubTaskText; }
            set
            {
                addSubTaskText = value;
                if (AddSubTaskTextView != null)
                {
                    AddSubTaskTextView.Text = addSubTaskText;
                }
            }
        }

        protected override int ResourceLayoutId => Resource.Layout.dialog_defect_picker;
        protected override int TitleViewId => Resource.Id.defect_dialog_title;

        // Events
        public event EventHandler<DefectClickEvent> OnElementClick
        {
            add
            {
                // Skips a delegate already present in the invocation list, so subscribing the same
                // handler again still gives a single call per tap; removing a handler that is
                // absent does nothing.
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
        /// Title and dismiss callback go to the base class; row texts are supplied afterwards
        /// through the three text properties.
        /// </summary>
        public CreateDefectPickerDialog(string title, Action<BottomSheetDialogFragment> onDismiss = null) : base(title, onDismiss)
        {
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Set up the layout references
            CreateDefectLayout = view.FindViewById<RelativeLayout>(Resource.Id.createDefect_layout);
            CreateSubTaskLayout = view.FindViewById<RelativeLayout>(Resource.Id.createSubTask_layout);
            AddSubTaskLayout = view.FindViewById<RelativeLayout>(Resource.Id.addSubTask_layout);

            // Set up the text references
            CreateDefectTextView = CreateDefectLayout.FindViewById<TextView>(Resource.Id.dialog_title_createDefect);
            // Each label is searched within its own row layout, which is why the layouts are
            // resolved first.
            CreateSubTaskTextView = CreateSubTaskLayout.FindViewById<TextView>(Resource.Id.dialog_title_createSubTask);
            AddSubTaskTextView = AddSubTaskLayout.FindViewById<TextView>(Resource.Id.dialog_title_addSubTask);

            // Assign all UI values
            CreateDefectTextView.Text = createDefectText;
            // Any text assigned before the view existed only reaches the screen here.
            CreateSubTaskTextView.Text = createSubTaskText;
            AddSubTaskTextView.Text = addSubTaskText;

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Attached on resume and removed in OnPause, so each resume/pause cycle leaves no net
            // subscriptions and a paused dialog raises no events.
            CreateDefectLayout.Click += InnerCreateDefectClickHanlder;
            CreateSubTaskLayout.Click += InnerCreateSubTaskClickHanlder;
            AddSubTaskLayout.Click += InnerAddSubTaskClickHandler;
        }

        public override void OnPause()
        {
            base.OnPause();
            CreateDefectLayout.Click -= InnerCreateDefectClickHanlder;
            CreateSubTaskLayout.Click -= InnerCreateSubTaskClickHanlder;
            AddSubTaskLayout.Click -= InnerAddSubTaskClickHandler;
        }

        private void InnerCreateDefectClickHanlder(object sender, EventArgs clickArgs)
        {
            // The clicked layout is forwarded as sender, together with which row it was and this
            // dialog.
            var eventArgs = new DefectClickEvent(DefectClickEvent.Element.CreateDefect, this);
            onElementClick?.Invoke(sender, eventArgs);
        }

        private void InnerCreateSubTaskClickHanlder(object sender, EventArgs clickArgs)
        {
            var eventArgs = new DefectClickEvent(DefectClickEvent.Element.CreateSubTask, this);
            onElementClick?.Invoke(sender, eventArgs);
        }

        private void InnerAddSubTaskClickHandler(object sender, EventArgs clickArgs)
        {
            var eventArgs = new DefectClickEvent(DefectClickEvent.Element.AddSubTask, this);
            onElementClick?.Invoke(sender, eventArgs);
        }
    }
}
