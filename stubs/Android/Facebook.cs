// Stand-in for Xamarin.Facebook: the login "activity" answers at once for the device's Facebook user (env VT_FACEBOOK_USER; empty = the player cancels).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Xamarin.Facebook {
    public class FacebookException : Java.Lang.Throwable { }

    public class AccessToken : Java.Lang.Object {
        public string UserId { get; internal set; }
        public string Token { get; internal set; }
    }

    public interface IFacebookCallback {
        void OnCancel();
        void OnError(FacebookException error);
        void OnSuccess(Java.Lang.Object result);
    }

    public interface ICallbackManager {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory {
        public static ICallbackManager Create() => new CallbackManager();
    }

    class CallbackManager : ICallbackManager {
        internal readonly Dictionary<int, Action<int, Intent>> Callbacks = new Dictionary<int, Action<int, Intent>>();
        public bool OnActivityResult(int requestCode, int resultCode, Intent data) {
            if (!Callbacks.TryGetValue(requestCode, out var callback)) return false;
            callback(resultCode, data);
            return true;
        }
    }
}

namespace Xamarin.Facebook.Login {
    public enum LoginBehavior { NativeWithFallback }

    public class LoginResult : Java.Lang.Object {
        public AccessToken AccessToken { get; internal set; }
    }

    public class LoginManager {
        const int LoginRequestCode = 64206;
        public static LoginManager Instance { get; } = new LoginManager();

        /// <summary>
        /// Does nothing here, whereas the SDK's LogOut clears the current access token and profile.
        /// </summary>
        public void LogOut() { }

        public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback) {
            ((CallbackManager)callbackManager).Callbacks[LoginRequestCode] = (resultCode, data) => {
                // Only success or cancel is reported here; OnError is never called, though the SDK
                // calls it when a login fails.
                if (resultCode == (int)Result.Ok) callback.OnSuccess(new LoginResult { AccessToken = (AccessToken)data.Extra });
                else callback.OnCancel();
            };
        }

        // The Facebook login activity: it returns to the calling activity on the main thread, as Android delivers results.
        internal void LogIn(Activity activity) {
            string user = Environment.GetEnvironmentVariable("VT_FACEBOOK_USER");
            var data = new Intent();
            if (!string.IsNullOrEmpty(user)) data.Extra = new AccessToken { UserId = user, Token = "fb-" + user };
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => activity.SendActivityResult(LoginRequestCode, data.Extra != null ? Result.Ok : Result.Canceled, data));
        }
    }
}

namespace Xamarin.Facebook.Login.Widget {
    public class LoginButton : Android.Widget.Button {
        public LoginButton(Context context) : base(context) { }
        public LoginBehavior LoginBehavior { get; set; }
        /// <summary>
        /// Requested permissions are ignored here, whereas the SDK asks the user for them at login.
        /// </summary>
        public void SetReadPermissions(params string[] permissions) { }
        public override bool PerformClick() {
            base.PerformClick(); // the app's click listener first, as the Facebook button calls it before logging in
            LoginManager.Instance.LogIn((Activity)Context);
            return true;
        }
    }
}
