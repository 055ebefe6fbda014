// Stand-in for the platform SDK (channel sign-in and billing) behind the game's SDKUtil facade.
// Sign-in gives a local account (its screen answers on a later frame); a payment answers unpaid; only a test's own call
// (SetPaidForTest) may mark an order paid.
using System;
using System.Collections.Generic;

namespace PlatformSDK
{
    public class SdkAccount
    {
        public string UserId;
        public string Token;
        public bool IsGuest;
    }

    public enum PayState { Unpaid, Paid }

    public class PayOrder
    {
        public string OrderId;
        public string ProductId;
        public string ProductName;
        public int Price;
        public string ServerId;
        public int PlayerId;
        public PayState State;
    }

    public static class PlatformSdk
    {
        static int orderSeq;
        static readonly List<PayOrder> orders = new List<PayOrder>();

        /// <summary>Channel name from PLATFORM_SDK_CHANNEL; empty means no platform channel (as in the editor).</summary>
        public static string Channel { get { return Environment.GetEnvironmentVariable("PLATFORM_SDK_CHANNEL") ?? string.Empty; } }
        public static string DeviceId { get { return "local-" + Environment.MachineName; } }
        public static bool Inited { get; private set; }
        public static SdkAccount Account { get; private set; }
        public static bool IsLogged { get { return Account != null; } }
        public static IList<PayOrder> Orders { get { return orders.AsReadOnly(); } }

        public static event Action<SdkAccount> OnLogin;
        public static event Action OnLogout;
        public static event Action<PayOrder> OnPayResult;

        public static void Init(Action onInited)
        {
            Inited = true;
            if (onInited != null) onInited();
        }

        /// <summary>How long the sign-in screen takes, as a player at it would.</summary>
        public static float LoginScreenSeconds = 1f;
        /// <summary>The role whose user centre was opened last.</summary>
        public static string UserCenterRole { get; private set; }

        /// <summary>Opens the sign-in screen over the game; when it is done (on a later frame), the account signs in
        /// (a session still open, again) and OnLogin answers.</summary>
        public static void ShowLogin()
        {
            var go = new UnityEngine.GameObject("PlatformSdkLogin");
            UnityEngine.Object.DontDestroyOnLoad(go);
            go.AddComponent<LoginScreen>();
        }

        public class LoginScreen : UnityEngine.MonoBehaviour
        {
            void Start() { Invoke("Done", LoginScreenSeconds); }
            void Done()
            {
                Destroy(gameObject);
                if (Account == null) Login();
                else if (OnLogin != null) OnLogin(Account);
            }
        }

        /// <summary>The user centre (account, binding), shown over the game for the signed-in account.</summary>
        public static void UserCenter(string role)
        {
            UserCenterRole = role;
            UnityEngine.Debug.Log("[platform] user centre of " + (Account != null ? Account.UserId : "no account") + ", role " + role);
        }

        /// <summary>Signs in a local account (named by userId, else by PLATFORM_SDK_USER or the OS user).</summary>
        public static SdkAccount Login(string userId = null)
        {
            string id = userId ?? Environment.GetEnvironmentVariable("PLATFORM_SDK_USER") ?? ("local_" + Environment.UserName);
            Account = new SdkAccount { UserId = id, Token = "local-token-" + id, IsGuest = userId == null };
            if (OnLogin != null) OnLogin(Account);
            return Account;
        }

        public static void Logout()
        {
            Account = null;
            if (OnLogout != null) OnLogout();
        }

        /// <summary>Opens an order and answers it unpaid.</summary>
        public static PayOrder Pay(string productId, string productName, int price, string serverId, int playerId)
        {
            PayOrder o = new PayOrder { OrderId = "LOCAL" + (++orderSeq) + "-" + productId, ProductId = productId, ProductName = productName, Price = price, ServerId = serverId, PlayerId = playerId, State = PayState.Unpaid };
            orders.Add(o);
            if (OnPayResult != null) OnPayResult(o);
            return o;
        }

        /// <summary>For tests only: marks an order paid and announces it.</summary>
        public static void SetPaidForTest(string orderId)
        {
            PayOrder o = orders.Find(x => x.OrderId == orderId);
            if (o == null) return;
            o.State = PayState.Paid;
            if (OnPayResult != null) OnPayResult(o);
        }
    }
}
