/*
 * Stores whether the user has closed each guide page (account creation, arena creation and the
 * one-time guide) as bool properties on one shared instance. Each property reads and writes
 * through PropertiesController's GetProperty and SetProperty without naming a key.
 */
namespace VirtualTrade.Module {
    using MobileFrontend.BaseComponent;

    // * 自訂義 Property，請根據 PropertyName 新建、命名成對應的的屬性 *
    public class UserProperties : PropertiesController {
        private static UserProperties fInstance;

        public static UserProperties Instance {
            get {
                if (fInstance == null) {
                    fInstance = new UserProperties();
                }
                return fInstance;
            }
        }

        /// <summary>
        /// Private, so every read and write goes through the shared Instance.
        /// </summary>
        private UserProperties() { }

        /// <summary>
        /// 是否關閉建立帳戶引導頁面
        /// </summary>
        public bool IsCloseCreateAccountLeading {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// 是否關閉建立擂台賽引導頁面
        /// </summary>
        public bool IsCloseCreateArenaLeading {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        /// <summary>
        /// 是否關閉一次性的引導頁面
        /// </summary>
        public bool IsCloseOneTimeLeading {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }
    }
}
