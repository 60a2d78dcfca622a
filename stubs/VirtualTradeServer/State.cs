// Stand-in for the game server's data: seeded from seed.json, changed by the calls; every answer is computed from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace VirtualTradeServer {
    /// <summary>
    /// Holds the server's data, loaded from seed.json with property names matched
    /// case-insensitively, while sessions, access tokens, asks, mails and feedback start empty.
    /// Call picks its answer by the lower-case "path?action" key. Config, login, Facebook login,
    /// forgotten password and registration need no session. Every other action needs a session
    /// whose Guid matches and, for most actions, whose AuthToken matches too, else the answer
    /// carries Error.Code 401. Answers are dictionaries with ResponseCode, ResponseMessage and
    /// Error.Code: Ok gives code 0, and Fail gives the code and message it is passed. Mails are
    /// only recorded in Mails and written to the console.
    /// </summary>
    public class Member {
        public int MemberPk { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string FacebookUser { get; set; }
        public string NickName { get; set; }
        public string ImagePath { get; set; } = "Images/Head/default.png";
        public bool Verified { get; set; }
        public int Bonus { get; set; }
        public int Keys { get; set; }
        public List<InvestAccount> Accounts { get; set; } = new List<InvestAccount>();
        public List<string> Inventory { get; set; } = new List<string>();
        public string VerifyCode { get; set; }
        public string ResetCode { get; set; }
        public string IosAdId { get; set; }
        public string AndroidAdId { get; set; }
    }

    public class InvestAccount {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsFoAccount { get; set; }
    }

    public class Stock {
        public string Key { get; set; }
        public string Name { get; set; }
        public int AskCount { get; set; }
    }

    public class Article {
        public long ArticleId { get; set; }
        public long ParentId { get; set; }
        public int MemberPk { get; set; }
        public List<string> Stocks { get; set; } = new List<string>();
        public string Content { get; set; }
        public long CreateTime { get; set; }
        public List<int> LikedBy { get; set; } = new List<int>();
    }

    public class Arena {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<int> Members { get; set; } = new List<int>();
    }

    public record Session(string Guid, string AuthToken, int MemberPk);
    public record Ask(int MemberPk, string StockKey, DateTime Date);
    public record Mail(string To, string Subject, string Body, string Link);
    public record Feedback(int MemberPk, string Message, string Device, string Os, string AppVersion, string Model);

    public class State {
        public const int AUTH_FAILED = 401; // Error.Code that the client reads as "authentication failed"
        const string CONFIG = "ashx/mobile/config.ashx?", MEMBER = "ashx/mobile/member.ashx?", FORUM = "ashx/mobile/forum.ashx?",
            ACCOUNT = "mobilevt/ashx/mobile/account/account.ashx?", GAME = "mobilevt/ashx/mobile/game/game.ashx?",
            PROPS = "mobilevt/ashx/mobile/props/props.ashx?";

        public string MinAppVersion { get; set; } = "1.0.0";
        public int KeyPrice { get; set; } = 300;
        public int FreeAccounts { get; set; } = 3;
        public int MaxAccounts { get; set; } = 5;
        public List<Member> Members { get; set; } = new List<Member>();
        public List<Stock> Stocks { get; set; } = new List<Stock>();
        public List<Article> Articles { get; set; } = new List<Article>();
        public List<Arena> Arenas { get; set; } = new List<Arena>();
        public List<Session> Sessions { get; } = new List<Session>();
        public Dictionary<string, int> AccessTokens { get; } = new Dictionary<string, int>();
        public List<Ask> Asks { get; } = new List<Ask>();
        public List<Mail> Mails { get; } = new List<Mail>();
        public List<Feedback> Feedbacks { get; } = new List<Feedback>();

        public static State Load(string path) {
            return JsonSerializer.Deserialize<State>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public Member FindMember(string account) {
            return Members.Find(m => same(m.Account, account) || same(m.Email, account));
        }

        // Expires every login of the member: its next call answers "authentication failed".
        public int ExpireToken(string account) {
            Member m = FindMember(account);
            return m == null ? 0 : Sessions.RemoveAll(s => s.MemberPk == m.MemberPk);
        }

        public bool Verify(string code) {
            Member m = Members.Find(x => x.VerifyCode != null && x.VerifyCode == code);
            if (m != null) { m.Verified = true; m.VerifyCode = null; }
            return m != null;
        }

        public string ResetPassword(string code) {
            Member m = Members.Find(x => x.ResetCode != null && x.ResetCode == code);
            if (m == null) return null;
            m.ResetCode = null;
            return m.Password = "vt" + Random.Shared.Next(100000, 999999);
        }

        // Answers one API call: key is "path?action" in lower case, field reads a form or query field ("" if absent).
        public Dictionary<string, object> Call(string key, Func<string, string> field, string baseUrl) {
            Member me;
            if (!new[] { CONFIG, MEMBER, FORUM, ACCOUNT, GAME, PROPS }.Any(key.StartsWith)) return null;
            switch (key) {
            case CONFIG + "getconfig":
                return older(field("version"), MinAppVersion) ? Fail(2, "版本過舊，請更新App") : Ok("ServerUrl", baseUrl);
            case MEMBER + "getloginguid":
                me = FindMember(field("account"));
                if (me == null || me.Password == null || me.Password != field("password")) return Fail(2, "您輸入的帳號密碼錯誤");
                return me.Verified ? login(me, 0) : Fail(3, "帳號註冊流程未完成");
            case MEMBER + "facebooklogin":
                string user = field("accessToken"); // the Facebook stand-in's token: "fb-" + the Facebook user (an e-mail)
                if (user.StartsWith("fb-")) user = user.Substring(3);
                if (user == "") return Fail(3, "Facebook驗證失敗");
                me = Members.Find(m => same(m.FacebookUser, user)) ?? FindMember(user);
                if (me != null) {
                    me.FacebookUser = user;
                    me.Verified = true;
                    return login(me, 1);
                }
                if (!user.Contains('@')) return Fail(5, "無法取得您的email");
                me = newMember(user);
                me.FacebookUser = user;
                me.Verified = true;
                return login(me, 2);
            case MEMBER + "forgetpassword":
                me = Members.Find(m => same(m.Email, field("email")));
                if (me == null) return Fail(2, "您輸入的電子郵件信箱不存在");
                me.ResetCode = code();
                mail(me.Email, "股市大富翁 重設密碼", "請開啟以下連結重設您的密碼：", baseUrl + "Member/ResetPassword.aspx?code=" + me.ResetCode);
                return Ok();
            case MEMBER + "registeraccount":
                string email = field("email"), password = field("password");
                if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")) return Fail(2, "電子郵件格式錯誤");
                if (FindMember(email) != null) return Fail(2, "此電子郵件已被註冊");
                if (!Regex.IsMatch(password, @"^(?=.{6,})(?=.*\d)(?=.*[a-zA-Z])")) return Fail(2, "密碼格式錯誤");
                me = newMember(email);
                me.Password = password;
                me.VerifyCode = code();
                mail(email, "股市大富翁 Email認證", "請開啟以下連結完成Email認證：", baseUrl + "Member/Verify.aspx?code=" + me.VerifyCode);
                return Ok();
            }

            bool guidOnly = key == MEMBER + "getmemberprofile" || key == MEMBER + "adddeviceidentification" || key == FORUM + "createarticletoocean";
            Session session = Sessions.Find(s => same(s.Guid, field("guid")) && (guidOnly || s.AuthToken == field("authtoken")));
            if (session == null) return Answer(0, "登入憑證失效，請重新登入", AUTH_FAILED);
            me = Members.Find(m => m.MemberPk == session.MemberPk);
            string stockId = field("stockId");
            Stock stock = Stocks.Find(s => s.Key == stockId);
            Article article = Articles.Find(a => a.ArticleId == number(field("articleId")));
            switch (key) {
            case MEMBER + "getmemberprofile":
                return Ok("NickName", me.NickName, "ImagePath", url(baseUrl, me.ImagePath), "Email", me.Email);
            case MEMBER + "adddeviceidentification":
                me.IosAdId = field("iosAdId");
                me.AndroidAdId = field("androidAdId");
                return Ok();
            case MEMBER + "getaccesstoken":
                string token = code();
                AccessTokens[token] = me.MemberPk;
                return Ok("AccessToken", token);
            case MEMBER + "getmemberbonus":
                return Ok("Bonus", me.Bonus);
            case MEMBER + "changenickname":
                string nickName = field("nickName").Trim();
                if (nickName == "" || nickName.Length > 12) return Fail(2, "暱稱需為1至12個字");
                me.NickName = nickName;
                return Ok("NickName", nickName);
            case FORUM + "createarticletoocean":
                if (field("message").Trim() == "") return Fail(2, "請輸入內容");
                Feedbacks.Add(new Feedback(me.MemberPk, field("message"), field("device"), field("os"), field("appVersion"), field("model")));
                return Ok();
            case FORUM + "getlatestarticlelist":
                return Ok("Articles", page(a => a.ParentId == 0, field, me, baseUrl));
            case FORUM + "getstockarticlelist":
                return Ok("Articles", page(a => a.ParentId == 0 && a.Stocks.Contains(stockId), field, me, baseUrl));
            case FORUM + "getreplyarticlelist":
                if (article == null) return Fail(2, "查無此文章");
                return Ok("Articles", Articles.Where(a => a.ParentId == article.ArticleId).OrderBy(a => a.ArticleId).Select(a => view(a, me, baseUrl)).ToList());
            case FORUM + "createarticlebystock":
            case FORUM + "replyarticle":
                bool reply = key == FORUM + "replyarticle";
                if (reply ? article == null || article.ParentId != 0 : stock == null) return Fail(2, reply ? "查無此文章" : "查無此股票");
                if (field("content").Trim() == "") return Fail(2, "請輸入內容");
                Articles.Add(new Article {
                    ArticleId = Articles.Select(a => a.ArticleId).DefaultIfEmpty(0).Max() + 1, ParentId = reply ? article.ArticleId : 0,
                    MemberPk = me.MemberPk, Stocks = reply ? article.Stocks.ToList() : new List<string> { stockId }, Content = field("content"),
                    CreateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
                return Ok("IsSuccess", true);
            case FORUM + "likearticle":
                if (article == null) return Fail(2, "查無此文章");
                bool liked = !article.LikedBy.Contains(me.MemberPk);
                if (liked) article.LikedBy.Add(me.MemberPk);
                return Ok("IsSuccess", liked);
            case FORUM + "getaskstocktendencyamount":
                return stock == null ? Fail(2, "查無此股票") : Ok("Amount", stock.AskCount);
            case FORUM + "istodayaskedstocktendency":
                return stock == null ? Fail(2, "查無此股票") : Ok("IsAsked", askedToday(me, stockId));
            case FORUM + "addaskstocktendnecylog":
                if (stock == null) return Fail(2, "查無此股票");
                if (askedToday(me, stockId)) return Fail(2, "今日已求過");
                Asks.Add(new Ask(me.MemberPk, stockId, DateTime.Today));
                stock.AskCount++;
                return Ok();
            case ACCOUNT + "getaccountlist":
                return Ok("AccountList", me.Accounts.Select(a => new { a.Name, a.IsFoAccount, AccountUrl = "MobileVT/Account.aspx?accountId=" + a.Id }).ToList());
            case ACCOUNT + "getinventorys":
                return Ok("Inventory", me.Inventory.Select(k => new { CommName = Stocks.Find(s => s.Key == k)?.Name ?? k, Commkey = k }).ToList());
            case GAME + "getgamelist":
                return Ok("GameList", Arenas.Where(g => g.Members.Contains(me.MemberPk)).Select(g => new {
                    g.Name, GroupInfoUrl = "MobileVT/GroupInfo.aspx?gameId=" + g.Id, AccountUrl = "MobileVT/GameAccount.aspx?gameId=" + g.Id }).ToList());
            case PROPS + "getkeyscount":
                return Ok("Count", me.Keys);
            case PROPS + "buykeycard":
                if (me.Bonus < KeyPrice) return Fail(3, "購物金餘額不足");
                me.Bonus -= KeyPrice;
                me.Keys++;
                return Ok();
            case ACCOUNT + "createaccount":
                string type = field("type");
                if (type != "1" && type != "2") return Fail(4, "帳戶類型錯誤");
                if (me.Accounts.Count >= MaxAccounts) return Fail(2, "投資帳戶已達上限");
                if (me.Accounts.Count >= FreeAccounts) {
                    if (me.Keys <= 0) return Fail(3, "沒有開戶金鑰");
                    me.Keys--;
                }
                me.Accounts.Add(new InvestAccount {
                    Id = Members.SelectMany(m => m.Accounts).Select(a => a.Id).DefaultIfEmpty(0).Max() + 1,
                    Name = (type == "2" ? "期權帳戶" : "股票帳戶") + (me.Accounts.Count + 1), IsFoAccount = type == "2" });
                return Ok();
            }
            return null;
        }

        public static Dictionary<string, object> Answer(int responseCode, string message, int errorCode, params object[] fields) {
            var answer = new Dictionary<string, object> { ["ResponseCode"] = responseCode, ["ResponseMessage"] = message, ["Error"] = new { Code = errorCode } };
            for (int i = 0; i < fields.Length; i += 2) answer[(string)fields[i]] = fields[i + 1];
            return answer;
        }

        static Dictionary<string, object> Ok(params object[] fields) => Answer(0, null, 0, fields);

        static Dictionary<string, object> Fail(int responseCode, string message) => Answer(responseCode, message, 0);

        Dictionary<string, object> login(Member m, int responseCode) {
            Session s = new Session(Guid.NewGuid().ToString(), code(), m.MemberPk);
            Sessions.Add(s);
            return Answer(responseCode, null, 0, "Guid", s.Guid, "MemberPK", m.MemberPk, "AuthToken", s.AuthToken);
        }

        Member newMember(string email) {
            Member m = new Member { MemberPk = Members.Max(x => x.MemberPk) + 1, Account = email, Email = email, NickName = email.Split('@')[0] };
            Members.Add(m);
            return m;
        }

        void mail(string to, string subject, string body, string link) {
            Mails.Add(new Mail(to, subject, body, link));
            Console.WriteLine($"[mail] To: {to}\n[mail] Subject: {subject}\n[mail] {body}{link}");
        }

        bool askedToday(Member me, string stockId) => Asks.Exists(a => a.MemberPk == me.MemberPk && a.StockKey == stockId && a.Date == DateTime.Today);

        List<object> page(Func<Article, bool> which, Func<string, string> field, Member me, string baseUrl) {
            long before = number(field("articleId"));
            return Articles.Where(a => which(a) && (before <= 0 || a.ArticleId < before)).OrderByDescending(a => a.ArticleId)
                .Take((int)Math.Max(1, number(field("fetchSize")))).Select(a => view(a, me, baseUrl)).ToList();
        }

        object view(Article a, Member me, string baseUrl) {
            Member writer = Members.Find(m => m.MemberPk == a.MemberPk);
            var tags = a.Stocks.Select(k => new { Key = k, Name = Stocks.Find(s => s.Key == k)?.Name ?? k }).ToList();
            return new {
                a.ArticleId, StockId = tags.FirstOrDefault()?.Key ?? "", StockName = tags.FirstOrDefault()?.Name ?? "",
                IsLiked = a.LikedBy.Contains(me.MemberPk), LikeCount = a.LikedBy.Count, ReplyCount = Articles.Count(r => r.ParentId == a.ArticleId),
                HeadImagePath = url(baseUrl, writer?.ImagePath), NickName = writer?.NickName, a.CreateTime, a.Content, StockInfo = tags };
        }

        static string url(string baseUrl, string path) => path != null && path.Contains("://") ? path : baseUrl + (path ?? "Images/Head/default.png");

        static bool same(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        static long number(string s) => long.TryParse(s, out long n) ? n : 0;

        static string code() => Guid.NewGuid().ToString("N");

        static bool older(string version, string minimum) {
            Version v = parse(version), min = parse(minimum);
            return v != null && min != null && v < min;
        }

        static Version parse(string s) {
            if (!Version.TryParse(s.Contains('.') ? s : s + ".0", out Version v)) return null;
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }
    }
}
