/*
 * Replaces the FacebookButton element on Android with the Facebook SDK's native LoginButton and
 * hands every login outcome back to that element's Login method. Setup builds the native button,
 * wraps three outcome handlers in a FacebookCallback, and registers that callback with the login
 * manager through MainActivity's callback manager. On success the user id and token go into a
 * FacebookEventArgs, and the SDK session is logged out before Login is called. Cancel and error
 * call Login with empty arguments. The native button's text, background and drawables are cleared.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using VirtualTrade.Droid.CustomVisualElementRenderer;
using MobileFrontend.Visual.Element;
using Xamarin.Facebook.Login.Widget;
using Xamarin.Facebook.Login;
using Xamarin.Facebook;
using VirtualTrade.Module;

[assembly: ExportRenderer(typeof(FacebookButton), typeof(FacebookButtonRenderer))]

namespace VirtualTrade.Droid.CustomVisualElementRenderer
{
    public class FacebookButtonRenderer : Xamarin.Forms.Platform.Android.ButtonRenderer
    {
        /// <summary>
        /// Native SDK button built during setup and installed as this renderer's native control.
        /// </summary>
        LoginButton fFacebookLoginBtn;

        public FacebookButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            // Setup runs only when an element is attached with no previous one, so a swap from an
            // old element builds no new button.
            if (e.OldElement != null || this.Element == null)
            {
                return;
            }

            //Modify button UI
            fFacebookLoginBtn = new LoginButton(Xamarin.Forms.Forms.Context);
            // Uses the installed Facebook app when present, falling back to the web login dialog.
            fFacebookLoginBtn.LoginBehavior = LoginBehavior.NativeWithFallback;

            fFacebookLoginBtn.SetReadPermissions(Constant.FACEBOOK_PERMISSION);
            FacebookCallback<LoginResult> fbk = new FacebookCallback<LoginResult>
            {
                HandleSuccess = loginResult =>
                {
                    // The closure keeps the element that was attached at setup, so results always
                    // go to that element.
                    FacebookButton fbButton = (FacebookButton)e.NewElement;

                    FacebookEventArgs e1 = new FacebookEventArgs();

                    // With no access token, UserId and AccessToken keep their default values.
                    if (loginResult.AccessToken != null)
                    {
                        e1.UserId = loginResult.AccessToken.UserId;
                        e1.AccessToken = loginResult.AccessToken.Token;
                    }

                    // Ending the SDK session right after reading the token means the next tap goes
                    // through login again.
                    LoginManager.Instance.LogOut();
                    fbButton.Login(fbButton, e1);
                },
                HandleCancel = () =>
                {
                    System.Console.WriteLine("User cancel de login operation");

                    FacebookButton fbButton = (FacebookButton)e.NewElement;

                    FacebookEventArgs e1 = new FacebookEventArgs();

                    // Cancel and error both pass an empty FacebookEventArgs, so Login cannot tell
                    // them apart by its arguments.
                    fbButton.Login(fbButton, e1);
                },
                HandleError = loginError =>
                {
                    // Prints the cause's message when one exists, otherwise the exception's own
                    // message.
                    System.Console.WriteLine("Operation throws an error: " + (loginError.Cause ?? loginError).Message);
                    FacebookButton fbButton = (FacebookButton)e.NewElement;

                    FacebookEventArgs e1 = new FacebookEventArgs();

                    fbButton.Login(fbButton, e1);
                }
            };

            // Registering now puts the callback in place before the first tap.
            LoginManager.Instance.RegisterCallback(MainActivity.FacebookCallbackManager, fbk);
            // The login manager keeps one callback: take it back for this button whenever it is tapped
            fFacebookLoginBtn.Click += (sender, args) => LoginManager.Instance.RegisterCallback(MainActivity.FacebookCallbackManager, fbk);

            fFacebookLoginBtn.SetTextColor(Xamarin.Forms.Color.Transparent.ToAndroid());
            fFacebookLoginBtn.SetBackgroundColor(Xamarin.Forms.Color.Transparent.ToAndroid());
            fFacebookLoginBtn.SetCompoundDrawables(null, null, null, null);

            SetNativeControl(fFacebookLoginBtn);
        }
    }

    /// <summary>
    /// Adapts the SDK's Java callback interface to C# delegates; an unset handler makes that
    /// outcome a no-op, and a success result is cast with JavaCast to TResult.
    /// </summary>
    public class FacebookCallback<TResult>
        : Java.Lang.Object
        , Xamarin.Facebook.IFacebookCallback
        where TResult : Java.Lang.Object
    {
        public Action HandleCancel { get; set; }
        public Action<Xamarin.Facebook.FacebookException> HandleError { get; set; }
        public Action<TResult> HandleSuccess { get; set; }

        public void OnCancel()
        {
            // Copying the delegate to a local means a handler cleared between the check and the
            // call cannot cause a null invocation.
            var c = HandleCancel;
            if (c != null)
                c();
        }

        public void OnError(FacebookException error)
        {
            var c = HandleError;
            if (c != null)
                c(error);
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            var c = HandleSuccess;
            if (c != null)
                c(result.JavaCast<TResult>());
        }
    }
}
