/*
 * Builds a login page for a given provider, storing the OAuth settings that AuthorityManager
 * returns for it in a settable property.
 */
using MobileFrontend.Module.Common;
using Xamarin.Forms;
using MobileFrontend.Widget;
using MobileFrontend.Module.DataService;

namespace MobileFrontend.Screen
{
    public class AuthLoginPage : ContentPage
    {
        public OAuthSettings ProviderOAuthSettings { get; set; }

        public AuthLoginPage(Provider provider)
        {
            this.ProviderOAuthSettings = AuthorityManager.GetProviderOAuthSettings(provider);
        }
    }
}
