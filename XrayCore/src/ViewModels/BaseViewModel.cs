/*
 * Base class for view models. Its setters skip unchanged values and raise PropertyChanged on the
 * main thread. It also offers empty lifecycle hooks and a registry of commands keyed by tag, whose
 * result handlers are attached in Creating and detached in Destroing. RegisterCommand binds a
 * handler at once only when HasAppeared is true; otherwise Creating binds it. If a handler is
 * unbound while its command is still executing, the detach waits for the next result, so that
 * result still reaches the handler. The dialog and localization services are resolved from
 * App.Container when the object is constructed, so the container must be built before any view
 * model is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Autofac;
using Xamarin.Essentials;
using XrayCore.Core.Command;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.Services.Interfaces.Localization;
using XrayCore.Services.Interfaces.UIAbstraction;

namespace XrayCore.ViewModels
{
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private bool isBusy;

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                if (isBusy == value)
                    return;

                isBusy = value;
                RaisePropertyChanged();
            }
        }

        private bool hasAppeared;

        public bool HasAppeared
        {
            get => hasAppeared;

            set
            {
                if (hasAppeared == value)
                    return;

                hasAppeared = value;
                RaisePropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public EventHandler<Error> ErrorEvent;

        /// <summary>
        /// Keyed by CommandTag. Dictionary.Add throws ArgumentException if the same tag is
        /// registered twice.
        /// </summary>
        private Dictionary<string, CommandHandler> CommandHandlers = new Dictionary<string, CommandHandler>( 0 );

        protected readonly IDialogBuilderService _dialogBuilder = App.Container.Resolve<IDialogBuilderService>();
        protected readonly ILocalizationService _localizationService = App.Container.Resolve<ILocalizationService>();

        protected BaseViewModel()
        {
        }

        public void RaisePropertyChanged( [CallerMemberName] string propertyName = null )
        {
            // Queues the event onto the main thread, so a setter called from a worker thread may
            // return before listeners see the change.
            MainThread.BeginInvokeOnMainThread( () =>
            {
                PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
            } );
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged for the calling property when it changed.
        /// </summary>
        protected bool Set<T>( ref T field, T value, [CallerMemberName] string propertyName = null )
        {
            // Equal values leave the field untouched, return false and raise nothing; setting 5
            // over 5 is a no-op.
            if ( EqualityComparer<T>.Default.Equals( field, value ) )
                return false;

            field = value;
            RaisePropertyChanged( propertyName );
            return true;
        }

        /// <summary>
        /// Lets the caller choose the comparison. With OrdinalIgnoreCase, assigning "abc" over
        /// "Abc" returns false and keeps "Abc".
        /// </summary>
        protected bool Set( ref string field, string value, StringComparison comparison, [CallerMemberName] string propertyName = null )
        {
            if ( string.Equals( field, value, comparison ) )
                return false;

            field = value;
            RaisePropertyChanged( propertyName );
            return true;
        }

        /// <summary>
        /// Forwards to the generic Set, so strings here use the default ordinal equality.
        /// </summary>
        protected bool UpdateValue<T>( ref T field, T value, [CallerMemberName] string propertyName = null ) => Set( ref field, value, propertyName );

        public virtual void Creating()
        {
            // Binds every registered handler; a handler with a pending unbind only has that
            // pending unbind cleared.
            foreach ( var handler in CommandHandlers.Values )
            {
                handler.Bind();
            }
        }

        public virtual void Destroing()
        {
            foreach ( var handler in CommandHandlers.Values )
            {
                handler.Unbind();
            }
        }

        public virtual void Appearing()
        {
        }

        public virtual void Disappearing()
        {
        }

        public virtual void AttachBundle<TNavigtionBundle>( TNavigtionBundle bundle ) where TNavigtionBundle : NavigationBundle
        {
        }

        public void RegisterCommand(BaseCommand command, EventHandler<BaseCommand.BaseCommandResult> onCommandExecuted = null, bool cancelOnUnbind = true )
        {
            var commandHandler = new CommandHandler( command, onCommandExecuted, cancelOnUnbind );

            CommandHandlers.Add( command.CommandTag, commandHandler );

            // Before the view has appeared, the handler stays unbound until Creating runs.
            if ( HasAppeared )
            {
                commandHandler.Bind();
            }
        }

        public void UnregisterCommand( BaseCommand command )
        {
            UnregisterCommand( command?.CommandTag );
        }

        /// <summary>
        /// An unknown tag is ignored. The handler is unbound, then dropped from the list.
        /// </summary>
        public void UnregisterCommand( string commandTag )
        {
            if( !CommandHandlers.TryGetValue( commandTag, out CommandHandler handler ) )
                return;

            // Unbind happens before removal; a handler whose command is still running keeps its
            // subscription until the next result arrives.
            handler?.Unbind();

            CommandHandlers.Remove( commandTag );
        }

        protected void RunUI( EventHandler @event )
        {
            // Posts the invocation to the main thread with the view model as sender; a null
            // handler does nothing.
            MainThread.BeginInvokeOnMainThread( () => @event?.Invoke( this, EventArgs.Empty ) );
        }

        protected void RunUI<TArg>( EventHandler<TArg> @event, TArg arg )
        {
            MainThread.BeginInvokeOnMainThread( () => @event?.Invoke( this, arg ) );
        }

        internal class CommandHandler
        {
            public readonly bool CancelOnUnbind;
            public readonly BaseCommand Command;
            public readonly EventHandler<BaseCommand.BaseCommandResult> OnExecutedHandler;
            /// <summary>
            /// True while Unbind is deferred because the command was executing; the wrapper or the
            /// next Bind clears it.
            /// </summary>
            private bool schedulledUnbind;

            internal CommandHandler( BaseCommand command, EventHandler<BaseCommand.BaseCommandResult> handler, bool cancelOnUnbind )
            {
                Command = command;
                OnExecutedHandler = handler;
                CancelOnUnbind = cancelOnUnbind;
            }

            internal void Bind()
            {
                // The wrapper is still attached when an unbind is pending, so Bind only cancels
                // that unbind to avoid subscribing twice.
                if ( schedulledUnbind )
                {
                    schedulledUnbind = false;
                    return;
                }

                Command.OnCommandExecuted += OnCommandExecutedWrapper;
                schedulledUnbind = false;
            }

            internal void Unbind()
            {
                if ( CancelOnUnbind )
                {
                    // The command is cancelled first, so IsExecuting is checked after cancellation
                    // has been requested.
                    Command.Cancel();
                }

                if ( Command.IsExecuting )
                {
                    // Detaching now would lose the final result, so OnCommandExecutedWrapper
                    // detaches after delivering it.
                    schedulledUnbind = true;
                    return;
                }

                Command.OnCommandExecuted -= OnCommandExecutedWrapper;
            }

            private void OnCommandExecutedWrapper( System.Object sender, BaseCommand.BaseCommandResult result )
            {
                // baseCommand is null if the sender is not a BaseCommand.
                var baseCommand = sender as BaseCommand;

                OnExecutedHandler?.Invoke( baseCommand, result );

                // Runs after the user handler, so the deferred detach happens only once the final
                // result has been delivered.
                if ( this.schedulledUnbind )
                {
                    Command.OnCommandExecuted -= OnCommandExecutedWrapper;
                    this.schedulledUnbind = false;
                }
            }
        }
    }
}
