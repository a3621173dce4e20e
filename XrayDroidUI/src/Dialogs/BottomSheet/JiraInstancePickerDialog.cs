/*
 * Lists known environments in a bottom sheet, followed by a trailing placeholder entry for signing
 * in to a new one, and reports picks as InstanceClickEvents. The dialog and its EnvironmentAdapter
 * share one List, which the dialog fills through ClearEnvironments and AddEnvironemnt and
 * refreshes with NotifyDateSetChange. Each EnvironmentViewHolder raises click and long-click with
 * its adapter position. The adapter turns that position into an environment and gives it the
 * placeholder type when its Identifier equals the placeholder's. The dialog then re-raises the
 * event to its own subscribers between start or resume and pause.
 */
using System;
using System.Collections.Generic;
using Android.Support.Design.Widget;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using Android.Views;
using System.Linq;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Runtime;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    /// <summary>
    /// Placeholder environment, recognised everywhere by DUMMY_INSTANCE_ID rather than by
    /// reference; it renders as the sign-in row.
    /// </summary>
    class DummyJiraInstance : JiraEnvironment
    {
        public static string DUMMY_INSTANCE_ID = "DUMMY_INSTANCE_ID";
        public static string DUMMY_URL = "http://www.dummy-url.none";

        public DummyJiraInstance() : base(DUMMY_INSTANCE_ID, DUMMY_URL)
        {
        }

        public override string ToJson()
        {
            return "";
        }
    }

    /// <summary>
    /// Pick payload: the chosen environment, whether it is the placeholder or a stored one, and
    /// whether the tap was a long press.
    /// </summary>
    public class InstanceClickEvent {
        public readonly JiraEnvironment PickedEnvironment;
        public readonly EnvironmentType EnvType;
        public readonly bool IsLongClick;

        internal InstanceClickEvent(JiraEnvironment pickedEnvironment, EnvironmentType envType, bool isLongClick)
        {
            PickedEnvironment = pickedEnvironment;
            EnvType = envType;
            IsLongClick = isLongClick;
        }

        public enum EnvironmentType
        {
            NewJira, OtherJira
        }
    }

    class EnvironmentViewHolder : RecyclerView.ViewHolder
    {
        private TextView titleView;

        // Events
        private EventHandler<int> onClick;
        public event EventHandler<int> OnClick {
            add
            {
                // A handler that is already subscribed is not added again; the adapter relies on
                // this because it subscribes on every bind.
                if (onClick == null || !onClick.GetInvocationList().Contains(value))
                {
                    onClick += value;
                }
            }

            remove
            {
                onClick -= value;
            }
        }

        private EventHandler<int> onLongClick;
        public event EventHandler<int> OnLongClick
        {
            add
            {
                if (onLongClick == null || !onLongClick.GetInvocationList().Contains(value))
                {
                    onLongClick += value;
                }
            }

            remove
            {
                onLongClick -= value;
            }
        }

        public EnvironmentViewHolder(View rootView) : base(rootView)
        {
            // Wired once per holder; AdapterPosition is read at tap time, so a recycled holder
            // reports its current row.
            ItemView.Click += delegate
            {
                onClick?.Invoke(this, AdapterPosition);
            };

            ItemView.LongClick += delegate
            {
                onLongClick?.Invoke(this, AdapterPosition);
            };

            titleView = rootView.FindViewById<TextView>(Resource.Id.item_title);
        }
        public void BindModel(JiraEnvironment environment)
        {
            // Placeholder rows get fixed text; any other environment shows only the host part of
            // its Endpoint.
            if (environment.Identifier.Equals(DummyJiraInstance.DUMMY_INSTANCE_ID))
            {
                titleView.Text = "Sign in to a new Jira";
            }
            else
            {
                titleView.Text = environment.Endpoint.Host;
            }
        }
    }

    class EnvironmentAdapter : RecyclerView.Adapter
    {
        // State
        #region State
        private readonly List<JiraEnvironment> Environments;
        #endregion

        // Events
        #region Events
        private EventHandler<InstanceClickEvent> instancePick;

        public event EventHandler<InstanceClickEvent> InstancePick
        {
            add
            {
                if (instancePick == null || !instancePick.GetInvocationList().Contains(value))
                {
                    instancePick += value;
                }
            }

            remove
            {
                instancePick -= value;
            }
        }
        #endregion

        // Methods
        #region Methods

        public override int ItemCount => Environments.Count;

        /// <summary>
        /// Stores the dialog's list itself, so entries the dialog adds or clears are what ItemCount
        /// and binding see after NotifyDataSetChanged.
        /// </summary>
        public EnvironmentAdapter(ref List<JiraEnvironment> environments)
        {
            Environments = environments;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var env = Environments[position];
            if (holder is EnvironmentViewHolder vHolder)
            {
                // Subscriptions happen on each bind, but the add accessor drops duplicates, so a
                // rebound holder keeps one handler per event until it is detached.
                vHolder.BindModel(env);
                vHolder.OnClick += onItemClick;
                vHolder.OnLongClick += onItemLongClick;
            }
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            base.OnViewDetachedFromWindow(holder);
            if (holder is EnvironmentViewHolder vHolder)
            {
                // Detaching removes the handlers; a holder bound again later resubscribes in
                // OnBindViewHolder.
                vHolder.OnClick -= onItemClick;
                vHolder.OnLongClick -= onItemLongClick;
            }
        }

        private void onItemLongClick(object sender, int position)
        {
            // position comes from AdapterPosition; a click during a layout change where it is -1
            // is ignored.
            if (position < 0) return;
            JiraEnvironment env = Environments[position];
            // Placeholder detection uses the identifier string, so any environment carrying
            // DUMMY_INSTANCE_ID is reported with the placeholder type.
            bool isNewJira = env.Identifier.Equals(DummyJiraInstance.DUMMY_INSTANCE_ID);
            var eventArgs = new InstanceClickEvent(env, isNewJira ? InstanceClickEvent.EnvironmentType.NewJira :
                InstanceClickEvent.EnvironmentType.OtherJira, true);
            instancePick?.Invoke(this, eventArgs);
        }

        private void onItemClick(object sender, int position)
        {
            if (position < 0) return;
            JiraEnvironment env = Environments[position];
            bool isNewJira = env.Identifier.Equals(DummyJiraInstance.DUMMY_INSTANCE_ID);
            // Same as the long-click path except that IsLongClick is false.
            var eventArgs = new InstanceClickEvent(env, isNewJira ? InstanceClickEvent.EnvironmentType.NewJira :
                InstanceClickEvent.EnvironmentType.OtherJira, false);
            instancePick?.Invoke(this, eventArgs);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Each row inflates its own layout with attachToRoot false, since RecyclerView
            // attaches rows itself.
            View v = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.dialog_title, parent, false);
            return new EnvironmentViewHolder(v);
        }
        #endregion
    }

    public class JiraInstancePickerDialog : BaseBottomDialogFragment
    {
        // UI components
        private RecyclerView ContentView;

        private readonly EnvironmentAdapter Adapter;

        /// <summary>
        /// One placeholder per dialog; NotifyDateSetChange appends this instance when the list
        /// lacks it.
        /// </summary>
        private readonly DummyJiraInstance DummyJiraInstance = new DummyJiraInstance();


        protected override int ResourceLayoutId => Resource.Layout.dialog_list_picker;

        protected override int TitleViewId => Resource.Id.recycler_dialog_titleView;

        // State
        private readonly List<JiraEnvironment> Environments = new List<JiraEnvironment>();

        // Events
        private EventHandler<InstanceClickEvent> instancePick;
        public event EventHandler<InstanceClickEvent> InstancePick
        {
            add
            {
                if (instancePick == null || !instancePick.GetInvocationList().Contains(value))
                {
                    instancePick += value;
                }
            }

            remove
            {
                instancePick -= value;
            }
        }

        public JiraInstancePickerDialog(string title, Action<BottomSheetDialogFragment> onDismiss = null) : base(title, onDismiss)
        {
            // Hands the shared list to the adapter; passing the readonly field by ref is allowed
            // here because it is inside the constructor.
            Adapter = new EnvironmentAdapter(ref Environments);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            ContentView = view.FindViewById<RecyclerView>(Resource.Id.model_recyclerView);
            // Vertical and not reversed, so the placeholder appended last appears at the bottom.
            ContentView.SetLayoutManager(new LinearLayoutManager(ContentView.Context, LinearLayoutManager.Vertical, false));
            ContentView.SetAdapter(Adapter);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Adapter.InstancePick += OnInstancePick;
            // Each resume ensures the placeholder is present and redraws the rows from the current
            // list.
            NotifyDateSetChange();
        }

        public override void OnStart()
        {
            base.OnStart();
            // Subscribed in OnStart and OnResume and removed in OnPause; the duplicate check keeps
            // a single subscription.
            Adapter.InstancePick += OnInstancePick;
        }

        public override void OnPause()
        {
            base.OnPause();
            Adapter.InstancePick -= OnInstancePick;
        }

        private void OnInstancePick(object sender, InstanceClickEvent e)
        {
            // Re-raises the event with this dialog as sender instead of the adapter.
            instancePick?.Invoke(this, e);
        }

        public JiraInstancePickerDialog ClearEnvironments()
        {
            // Also removes the placeholder; the next NotifyDateSetChange appends it again at the
            // end.
            Environments.Clear();
            return this;
        }

        public JiraInstancePickerDialog AddEnvironemnt(JiraEnvironment env)
        {
            if (env != null)
            {
                // Null environments are skipped; the adapter does not redraw until
                // NotifyDateSetChange is called.
                Environments.Add(env);
            }
            return this;
        }

        public JiraInstancePickerDialog AddEnvironemnt(IEnumerable<JiraEnvironment> envs)
        {
            if (envs != null)
            {
                // Only a null sequence is skipped; its elements are appended as given.
                Environments.AddRange(envs);
            }
            return this;
        }

        public JiraInstancePickerDialog NotifyDateSetChange()
        {
            // Example: calling ClearEnvironments, AddEnvironemnt(a), AddEnvironemnt(b) and then
            // this method gives [a, b, placeholder]; entries added after that without clearing
            // land after the placeholder.
            if (!Environments.Contains(DummyJiraInstance)) {
                // We will add Dummy at the end of the list
                Environments.Add(DummyJiraInstance);
            }
            Adapter.NotifyDataSetChanged();
            return this;
        }
    }
}
