using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using System.Resources;

namespace ReportManager.RMForms
{
    /// <summary>
    /// The custom message box.
    /// </summary>
    public partial class CustomMessageBox:System.Windows.Window
    {
        #region properties
        /// <summary>
        /// The default result.
        /// </summary>
        public static readonly DependencyProperty DefaultResultProperty = DependencyProperty.Register(
           "DefaultResult",
           typeof(MessageBoxResult),
           typeof(CustomMessageBox),
           new UIPropertyMetadata(MessageBoxResult.None));

        /// <summary>
        /// The message.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MessageProperty = System.Windows.DependencyProperty.Register(
            "Message",
            typeof(string),
            typeof(CustomMessageBox),
            new System.Windows.UIPropertyMetadata(string.Empty));

        /// <summary>
        /// The message box button.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MessageBoxButtonProperty = System.Windows.DependencyProperty.Register(
            "MessageBoxButton",
            typeof(MessageBoxButton),
            typeof(CustomMessageBox),
            new System.Windows.UIPropertyMetadata(MessageBoxButton.OK));

        /// <summary>
        /// The message box image.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MessageBoxImageProperty = System.Windows.DependencyProperty.Register(
            "MessageBoxImage",
            typeof(MessageBoxImage),
            typeof(CustomMessageBox),
            new System.Windows.UIPropertyMetadata(MessageBoxImage.None));
        #endregion
        #region fields
        /// <summary>
        /// The close button.
        /// </summary>
        private System.Windows.Controls.Button _close;

        /// <summary>
        /// The title.
        /// </summary>
        private System.Windows.FrameworkElement _title;

        /// <summary>
        /// The message box result.
        /// </summary>
        private MessageBoxResult _result = MessageBoxResult.None;
        #endregion

        #region constructor
        /// <summary>
        /// A constructor for Custom Message Box.
        /// </summary>
        public CustomMessageBox()
        {
            // InitializeComponent must run first, because every property setter below writes
            // straight into the named controls from the XAML, and they are null until it runs.
            InitializeComponent();
        }

        #endregion

        #region methods

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            // Caption is stored only in the TitleCaption text block, not in a dependency property,
            // so it cannot be bound or styled.
            get { return this.TitleCaption.Text; }
            set { this.TitleCaption.Text = value; }
        }

        /// <summary>
        /// Gets or sets the default result.
        /// </summary>
        /// <value>The default result.</value>
        public MessageBoxResult DefaultResult
        {
            // The dependency property holds the value, but the IsDefault flag is set only through
            // this setter. A binding or SetValue that goes around the CLR property will not mark
            // any button as default.
            get { return (MessageBoxResult)this.GetValue(DefaultResultProperty); }
            set
            {
                this.SetValue(DefaultResultProperty, value);

                // Flags are only ever set, never cleared. Setting this more than once can leave
                // several buttons marked IsDefault. Show sets it once on a fresh window, so only
                // one default is possible there.
                switch (value)
                {
                    case MessageBoxResult.Cancel:
                        {
                            this._cancel.IsDefault = true;
                            break;
                        }

                    case MessageBoxResult.No:
                        {
                            this._no.IsDefault = true;
                            break;
                        }

                    // None leaves every button non-default, so Enter triggers nothing. This is the
                    // value every shorter Show overload passes.
                    case MessageBoxResult.None:
                        {

                            break;
                        }

                    case MessageBoxResult.OK:
                        {
                            this._ok.IsDefault = true;
                            break;
                        }

                    case MessageBoxResult.Yes:
                        {
                            this._yes.IsDefault = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return (string)this.GetValue(MessageProperty); }
            set { this.SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message box button.
        /// </summary>
        /// <value>The message box button.</value>
        public MessageBoxButton MessageBoxButton
        {
            get { return (MessageBoxButton)this.GetValue(MessageBoxButtonProperty); }
            set
            {
                this.SetValue(MessageBoxButtonProperty, value);

                // All four buttons start Collapsed in the XAML, and this switch only ever makes
                // them visible. Each window should have its button set assigned only once,
                // otherwise buttons from an earlier value stay shown.
                switch (value)
                {
                    case MessageBoxButton.OK:
                        {
                            this._ok.Visibility = Visibility.Visible;
                            break;
                        }

                    case MessageBoxButton.OKCancel:
                        {
                            this._ok.Visibility = Visibility.Visible;
                            this._cancel.Visibility = Visibility.Visible;
                            break;
                        }

                    case MessageBoxButton.YesNo:
                        {
                            this._yes.Visibility = Visibility.Visible;
                            this._no.Visibility = Visibility.Visible;
                            break;
                        }

                    case MessageBoxButton.YesNoCancel:
                        {
                            this._yes.Visibility = Visibility.Visible;
                            this._no.Visibility = Visibility.Visible;
                            this._cancel.Visibility = Visibility.Visible;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets or sets the message box image.
        /// </summary>
        /// <value>The message box image.</value>
        public MessageBoxImage MessageBoxImage
        {
            get { return (MessageBoxImage)this.GetValue(MessageBoxImageProperty); }
            set { this.SetValue(MessageBoxImageProperty, value); }
        }

        /// <summary>
        /// Gets the message box result; setting it closes the dialog.
        /// </summary>
        public MessageBoxResult MessageBoxResult
        {
            // None until a button is clicked. Closing by any other route leaves it None, but Show
            // reports that case as Cancel.
            get { return this._result; }
            private set
            {
                this._result = value;

                // Cancel maps to DialogResult false and every other button maps to true. Setting
                // DialogResult closes the window, so each button click ends ShowDialog at once.
                if (MessageBoxResult.Cancel == this._result)
                {
                    this.DialogResult = false;
                }
                else
                {
                    this.DialogResult = true;
                }
            }
        }
        #endregion

        #region messageBox ret methods - Show static methods

        /// <summary>
        /// Shows the specified message box text.
        /// </summary>
        /// <param name="messageBoxText">The message box text.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText)
        {
            // Each short overload passes null for the owner, so CenterOwner has no window to
            // centre on.
            return CustomMessageBox.Show(null, messageBoxText, string.Empty, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified message box text.
        /// </summary>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return CustomMessageBox.Show(null, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            return CustomMessageBox.Show(owner, messageBoxText, string.Empty, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified message box text.
        /// </summary>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="button">The button.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return CustomMessageBox.Show(null, messageBoxText, caption, button, MessageBoxImage.None, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption)
        {
            return CustomMessageBox.Show(owner, messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.None, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified message box text.
        /// </summary>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="button">The button.</param>
        /// <param name="icon">The icon.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return CustomMessageBox.Show(null, messageBoxText, caption, button, icon, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="button">The button.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            return CustomMessageBox.Show(owner, messageBoxText, caption, button, MessageBoxImage.None, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified message box text.
        /// </summary>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="button">The button.</param>
        /// <param name="image">The image.</param>
        /// <param name="defaultResult">The default result.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage image, MessageBoxResult defaultResult)
        {
            return CustomMessageBox.Show(null, messageBoxText, caption, button, image, defaultResult);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="button">The button.</param>
        /// <param name="icon">The icon.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return CustomMessageBox.Show(owner, messageBoxText, caption, button, icon, MessageBoxResult.None);
        }

        /// <summary>
        /// Shows the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="messageBoxText">The message box text.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="button">The button.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="defaultResult">The default result.</param>
        /// <returns></returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            // A fresh window is built for each call, so the one-way button and default switches
            // only run once per dialog.
            CustomMessageBox msgBox = new CustomMessageBox();

            msgBox.Caption          = caption;
            // DefaultResult is set before MessageBoxButton. A default such as Yes or Cancel can
            // therefore be marked on a button that the button set leaves collapsed.
            msgBox.DefaultResult    = defaultResult;
            msgBox.Owner            = owner;
            msgBox.Message          = messageBoxText;
            msgBox.MessageBoxButton = button;
            msgBox.MessageBoxImage  = icon;

            // ShowDialog returns false both for Cancel and for a close without a click, such as
            // Alt+F4. Both are reported as Cancel, so callers never see None.
            if (msgBox.ShowDialog() == false)
            {
                return MessageBoxResult.Cancel;
            }

            // Reached only when DialogResult was true, so the value is OK, Yes or No.
            return msgBox.MessageBoxResult;
        }



        #endregion
        #region methods for events 

        /// <summary>
        /// Handles the Click event of the cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void cancel_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            this.MessageBoxResult = System.Windows.MessageBoxResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the no control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void no_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            this.MessageBoxResult = System.Windows.MessageBoxResult.No;
        }

        /// <summary>
        /// Handles the Click event of the ok control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ok_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            this.MessageBoxResult = System.Windows.MessageBoxResult.OK;
        }

        /// <summary>
        /// Handles the Loaded event of the this control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void this_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Look for the close button
            this._close = (System.Windows.Controls.Button)this.Template.FindName("PART_Close", this);
            // PART_Close and PART_Title exist only if a template supplies them, so both lookups
            // are allowed to return null.
            if (null != this._close)
            {
                // If the cancel button is not visible assume no wish for it
                if (false == this._cancel.IsVisible)
                {
                    // Without a visible Cancel button, Esc should not close the box through the
                    // template's close button. This is checked at Loaded, after the button set has
                    // been applied.
                    this._close.IsCancel = false;
                }
            }

            // look for the title bar
            this._title = (System.Windows.FrameworkElement)this.Template.FindName("PART_Title", this);
            if (null != this._title)
            {
                // enable moving the window by dragging the title bar 
                this._title.MouseLeftButtonDown += new MouseButtonEventHandler(title_MouseLeftButtonDown);
            }
        }

        /// <summary>
        /// Handles the MouseLeftButtonDown event of the title control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void title_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is held. This handler is attached to
            // MouseLeftButtonDown only, so that holds here.
            DragMove();
        }

        /// <summary>
        /// Handles the Click event of the yes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void yes_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.MessageBoxResult = System.Windows.MessageBoxResult.Yes;
        }

        /// <summary>
        /// Handles the MouseDown event of the CustomMessageBoxLayout control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void CustomMessageBoxLayout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is pressed, so a right or middle click must
            // skip it.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        #endregion     
    }
}
