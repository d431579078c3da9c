// Stand-in for the exam server that can't be had. Serves every request the exam client (Gkk.exe)
// sends, on http://127.0.0.1:<port>/ (default 5080), from seed.json beside the program (or the file
// named by the second argument) and images under data/; state is kept in memory for the run.
// Usage: mono ExamServer.exe [port] [seed.json]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ExamServer
{
    class Seed
    {
        public string appVersion = "1.0.0.0", announcement = "";
        public List<Dictionary<string, string>> classes = new List<Dictionary<string, string>>(), papers = new List<Dictionary<string, string>>();
        public List<Question> questions = new List<Question>();
        public List<User> users = new List<User>();
        public List<Comment> comments = new List<Comment>();
    }
    class Question
    {
        public string ID, PaperID, Judges, SubjectFromWhere, SubjectType, SubjectJudgement, Resolve, SubjectAnswer = "", Right = "", userId = "9001";
        public List<string> Options = new List<string>();
    }
    class Ans { public string PaperID, State, Answer = ""; public int DaysAgo; public DateTime Time; }
    class Comment { public string ID, TopicID, UserName, Content; public int DaysAgo; public DateTime Time; }
    class User
    {
        public string ID, 账号, Password, userName, certtype, certnumber, openid;
        public List<string> Classes = new List<string>(), Favorites = new List<string>();
        public Dictionary<string, Ans> Answers = new Dictionary<string, Ans>();   // by topic id
        public Dictionary<string, string> Progress = new Dictionary<string, string>(), Notes = new Dictionary<string, string>(), Flags = new Dictionary<string, string>();
        public Dictionary<string, DateTime> Practised = new Dictionary<string, DateTime>(); // paper id -> last activity
    }
    class Ctx
    {
        public User U; public string[] A; public Dictionary<string, string> F;
        public string Arg(int i) { return i < A.Length && A[i] != "" ? A[i] : null; }
        // A value sent in the request's form body.
        public string V(string key) { string v; return F.TryGetValue(key, out v) && v != "" ? v : null; }
    }

    static class Program
    {
        static Seed seed;
        static string dataDir;
        static readonly Dictionary<string, string[]> tokens = new Dictionary<string, string[]>(); // token -> {id, secret}
        static readonly List<string> reports = new List<string>();

        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "5080", dir = AppDomain.CurrentDomain.BaseDirectory;
            seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(args.Length > 1 ? args[1] : Path.Combine(dir, "seed.json"), Encoding.UTF8));
            dataDir = Path.GetFullPath(Path.Combine(dir, "data"));
            foreach (var u in seed.users)
                foreach (var a in u.Answers.Values)
                {
                    a.Time = DateTime.Now.AddDays(-a.DaysAgo);
                    if (!u.Practised.ContainsKey(a.PaperID) || u.Practised[a.PaperID] < a.Time) u.Practised[a.PaperID] = a.Time;
                }
            for (int i = 0; i < seed.comments.Count; i++) { seed.comments[i].ID = (i + 1).ToString(); seed.comments[i].Time = DateTime.Now.AddDays(-seed.comments[i].DaysAgo); }
            var l = new HttpListener();
            l.Prefixes.Add("http://127.0.0.1:" + port + "/");
            l.Start();
            Console.WriteLine("Exam stand-in server on http://127.0.0.1:" + port + "/ (app version " + seed.appVersion + ")");
            while (true) Handle(l.GetContext());
        }

        static void Handle(HttpListenerContext c)
        {
            var rq = c.Request;
            string raw = rq.RawUrl.Split('?')[0], who = "";
            int status = 200;
            byte[] body = null;
            string type = "application/json; charset=utf-8";
            try
            {
                var form = ReadForm(rq);
                string[] clean = raw.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries), segs = raw.TrimStart('/').Split('/');
                string path = string.Join("/", clean).ToLowerInvariant(), file = null;
                object reply = null;
                if (path == "token" && rq.HttpMethod == "POST") reply = Token(rq, form, ref status);
                else if (path == "client/getappversion") reply = Msg("Version", seed.appVersion);
                else if (rq.HttpMethod == "GET" && path.StartsWith("images/") && (file = Path.GetFullPath(Path.Combine(dataDir, Uri.UnescapeDataString(path))))
                    .StartsWith(dataDir + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    body = File.ReadAllBytes(file);
                    type = file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? "image/png" : "application/octet-stream";
                }
                else
                {
                    Func<Ctx, object> h = null;
                    int n = Math.Min(3, clean.Length);
                    while (n > 0 && !routes.TryGetValue(string.Join("/", clean.Take(n)), out h)) n--;
                    string auth = rq.Headers["Authorization"] ?? "";
                    string[] pair;
                    User u = tokens.TryGetValue(auth.Substring(auth.IndexOf(' ') + 1).Trim(), out pair) ? seed.users.FirstOrDefault(x => x.账号 == pair[0]
                        && (Encrypt(x.Password) == pair[1] || Encrypt(x.Password) == Uri.UnescapeDataString(pair[1]))) : null;
                    who = u != null && h != null ? " (" + u.账号 + ")" : "";
                    if (h == null) status = 404;
                    else if (u == null && path != "api/entryserver/dologin") { status = 401; reply = Msg("Message", "unauthorized"); }
                    else reply = h(new Ctx { U = u, F = form, A = segs.Skip(n).Select(Uri.UnescapeDataString).ToArray() });
                }
                if (body == null) body = Encoding.UTF8.GetBytes(reply == null ? "" : reply as string ?? JsonConvert.SerializeObject(reply));
            }
            catch (Exception e) { status = 500; body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Msg("Message", e.Message))); Console.WriteLine(e); }
            Console.WriteLine(status + " " + rq.HttpMethod + " " + raw + who);
            try
            {
                c.Response.StatusCode = status;
                c.Response.ContentType = type;
                c.Response.ContentLength64 = body.Length;
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }
            catch (Exception e) { Console.WriteLine("reply failed: " + e.Message); }
        }

        static Dictionary<string, string> ReadForm(HttpListenerRequest rq)
        {
            var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!rq.HasEntityBody || !(rq.ContentType ?? "").StartsWith("application/x-www-form-urlencoded")) return f;
            string s; using (var r = new StreamReader(rq.InputStream, Encoding.UTF8)) s = r.ReadToEnd();
            foreach (var kv in s.Split('&').Where(x => x != "").Select(x => x.Split(new[] { '=' }, 2)))
                f[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            return f;
        }

        // OAuth2 client credentials: HTTP Basic id:secret (or client_id/client_secret in the body); any pair gets a token.
        static object Token(HttpListenerRequest rq, Dictionary<string, string> f, ref int status)
        {
            string auth = rq.Headers["Authorization"] ?? "", id, secret, grant;
            string[] basic = auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)
                ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim())).Split(new[] { ':' }, 2) : new string[0];
            if (!f.TryGetValue("client_id", out id)) id = basic.Length == 2 ? basic[0] : null;
            if (!f.TryGetValue("client_secret", out secret)) secret = basic.Length == 2 ? basic[1] : null;
            f.TryGetValue("grant_type", out grant);
            if (grant != "client_credentials" || id == null || secret == null) { status = 400; return Msg("error", grant != "client_credentials" ? "unsupported_grant_type" : "invalid_client"); }
            // An OAuth 2.0 token endpoint answers invalid_client for an unknown client. This one
            // issues a token for any id and secret, and a wrong pair only shows up later in Handle
            // as a 401, when the pair is matched against a user's 账号 and encrypted password.
            string t = Guid.NewGuid().ToString("N");
            tokens[t] = new[] { id, secret };
            return new Dictionary<string, string> { { "access_token", t }, { "token_type", "bearer" }, { "expires_in", "86400" } };
        }

        // The client's own transform (001_Exam/src/App_Code/Encrypt.cs, compiled in here).
        static string Encrypt(string s) { return new Exam.App_Code.Encrypt().GetEncryptPassword(s); }

        static Dictionary<string, string> Msg(string k, string v) { return new Dictionary<string, string> { { k, v } }; }
        static Dictionary<string, string> Cls(string id) { return seed.classes.FirstOrDefault(c => c["ID"] == id); }
        static Dictionary<string, string> Paper(string id) { return seed.papers.FirstOrDefault(p => p["ID"] == id); }
        static Question Q(string id) { return seed.questions.FirstOrDefault(q => q.ID == id); }
        static bool Right(string state) { return new[] { "1", "right", "true" }.Contains((state ?? "").ToLowerInvariant()); }
        static bool Wrong(User u, Question q) { return u.Answers.ContainsKey(q.ID) && !Right(u.Answers[q.ID].State); }
        static IEnumerable<Dictionary<string, string>> Papers(User u) { return seed.papers.Where(p => u.Classes.Contains(p["ClassID"])); }

        // The questions of a paper and of the papers under it (tree mode), in seed order.
        static List<Question> Qs(string paperId)
        {
            var ids = new HashSet<string> { paperId };
            for (int n = 0; n != ids.Count;) { n = ids.Count; foreach (var p in seed.papers) if (ids.Contains(p["Parent_ID"])) ids.Add(p["ID"]); }
            return seed.questions.Where(q => ids.Contains(q.PaperID)).ToList();
        }

        // One question row (API.md §3), every value a string; JudgeSelect is a string holding the option table.
        static Dictionary<string, string> Row(Question q)
        {
            string judge = q.Options.Count == 0 ? "" : JsonConvert.SerializeObject(q.Options.Select((o, i) => new Dictionary<string, string>
                { { "AnswerSubject", o }, { "RightAnswer", q.Right.Contains((char)('A' + i)) ? "true" : "false" } }));
            return new Dictionary<string, string> { { "ObjCode", q.ID }, { "Guid", q.ID }, { "ID", q.ID }, { "PaperID", q.PaperID }, { "Judges", q.Judges },
                { "SubjectFromWhere", q.SubjectFromWhere }, { "SubjectType", q.SubjectType }, { "SubjectJudgement", q.SubjectJudgement }, { "Resolve", q.Resolve },
                { "JudgeSelect", judge }, { "SubjectAnswer", q.SubjectAnswer }, { "userId", q.userId }, { "certnumber", "" } };
        }

        // Paper list rows (API.md §5): the papers holding the given topics, with how many each holds.
        static object PaperRows(IEnumerable<string> topicIds)
        {
            return topicIds.Select(Q).Where(q => q != null).GroupBy(q => q.PaperID).Select(g => new Dictionary<string, string>
                { { "ID", g.Key }, { "PaperTitle", Paper(g.Key)["PaperTitle"] }, { "Count", g.Count().ToString() } }).ToList();
        }

        static object Practised(User u, int days)
        {
            return u.Practised.Where(p => p.Value > DateTime.Now.AddDays(-days) && Paper(p.Key) != null).OrderByDescending(p => p.Value).Select(p => new Dictionary<string, string>
                { { "ID", p.Key }, { "PaperTitle", Paper(p.Key)["PaperTitle"] }, { "Count", Qs(p.Key).Count(q => u.Answers.ContainsKey(q.ID)).ToString() },
                  { "Total", Qs(p.Key).Count.ToString() }, { "LastTime", p.Value.ToString("yyyy-MM-dd HH:mm") } }).ToList();
        }

        static object Clear(Ctx x, Action<User, List<Question>> clear)
        {
            if (x.Arg(0) == null || Paper(x.Arg(0)) == null) return Msg("Message", "false");
            clear(x.U, Qs(x.Arg(0)));
            return Msg("Message", "true");
        }

        static readonly Dictionary<string, Func<Ctx, object>> routes = new Dictionary<string, Func<Ctx, object>>(StringComparer.OrdinalIgnoreCase)
        {
            ["api/entryserver/dologin"] = x => x.U == null ? "false" : (object)new[] { new Dictionary<string, string> { { "ID", x.U.ID }, { "userId", x.U.ID },
                { "userName", x.U.userName }, { "账号", x.U.账号 }, { "certtype", x.U.certtype }, { "certnumber", x.U.certnumber }, { "openid", x.U.openid } } },
            ["api/exam/selectclass"] = x =>
            {
                var rows = x.U.Classes.Select(Cls).Where(c => c != null).SelectMany(c => new[] { Cls(c["Parent_ID"]), c }).Where(c => c != null).Distinct().ToList();
                return rows.Count == 0 ? "false" : (object)rows;
            },
            ["userpermission/list"] = x => seed.classes.Select(c => new Dictionary<string, string> { { "id", c["ID"] }, { "parentId", c["Parent_ID"] }, { "name", c["Name"] } }),
            ["userclass/bind"] = x =>
            {
                string id = x.V("classId");
                var c = Cls(id ?? "");
                if (c == null || Cls(c["Parent_ID"]) == null) return Msg("Message", id == null ? "未收到班级编号" : "没有这个班级");
                if (!x.U.Classes.Contains(c["ID"])) x.U.Classes.Add(c["ID"]);
                return Msg("Message", "绑定成功！");
            },
            ["api/exam/getpaperbytreenode"] = x => Papers(x.U).Where(p => p["ClassID"] == x.V("ID")).ToList(),
            ["api/exam/getpaperbytreenodepaging"] = x =>
            {
                var qs = Qs(x.Arg(0) ?? "");
                int skip, size;
                if (!int.TryParse(x.Arg(1), out skip)) skip = 0;
                if (!int.TryParse(x.Arg(2), out size)) size = 100;
                if (x.Arg(0) != null) x.U.Flags[x.Arg(0)] = x.Arg(3) ?? "0";
                return new Dictionary<string, object> { { "total", qs.Count.ToString() }, { "PageSum", qs.Count.ToString() }, { "content", qs.Skip(skip).Take(size).Select(Row).ToList() } };
            },
            ["api/exam/getannouncement"] = x => Msg("Message", seed.announcement),
            ["api/exam/getusercountinfo"] = x =>
            {
                var qs = Papers(x.U).SelectMany(p => seed.questions.Where(q => q.PaperID == p["ID"])).ToList();
                var done = qs.Where(q => x.U.Answers.ContainsKey(q.ID)).ToList();
                int right = done.Count(q => Right(x.U.Answers[q.ID].State));
                return new Dictionary<string, string> { { "TopicCount", qs.Count.ToString() }, { "ErrorCount", (done.Count - right).ToString() },
                    { "FavCount", x.U.Favorites.Count.ToString() }, { "FinishCount", done.Count.ToString() }, { "RightCount", right.ToString() }, { "NoAnswerCount", (qs.Count - done.Count).ToString() } };
            },
            ["api/exam/getsevendayprogess"] = x => Practised(x.U, 7),
            ["api/exam/getprogresspaper"] = x => Practised(x.U, 36500),
            ["api/exam/getuserpapererror"] = x => PaperRows(x.U.Answers.Where(a => !Right(a.Value.State)).Select(a => a.Key)),
            ["api/exam/getfavoritepaper"] = x => PaperRows(x.U.Favorites),
            ["api/exam/getnodespaper"] = x => PaperRows(x.U.Notes.Keys),
            ["api/exam/getuserallerrortopics"] = x => Qs(x.Arg(0) ?? "").Where(q => Wrong(x.U, q)).Select(Row).ToList(),
            ["api/exam/getfavoritetopic"] = x => Qs(x.Arg(0) ?? "").Where(q => x.U.Favorites.Contains(q.ID)).Select(Row).ToList(),
            ["api/exam/getnodetopics"] = x => Qs(x.Arg(0) ?? "").Where(q => x.U.Notes.ContainsKey(q.ID)).Select(Row).ToList(),
            ["api/exam/clearprogress"] = x => Clear(x, (u, qs) =>
            {
                qs.ForEach(q => u.Answers.Remove(q.ID));
                u.Progress.Remove(x.Arg(0));
                u.Practised.Remove(x.Arg(0));
            }),
            ["api/exam/clearerror"] = x => Clear(x, (u, qs) => qs.Where(q => Wrong(u, q)).ToList().ForEach(q => u.Answers.Remove(q.ID))),
            ["api/exam/clearfavorite"] = x => Clear(x, (u, qs) => qs.ForEach(q => u.Favorites.Remove(q.ID))),
            ["api/exam/clearnodes"] = x => Clear(x, (u, qs) => qs.ForEach(q => u.Notes.Remove(q.ID))),
            ["api/exam/checkuserprogess"] = x => Msg("Message", x.Arg(0) != null && x.U.Progress.ContainsKey(x.Arg(0)) ? x.U.Progress[x.Arg(0)] : "false"),
            ["api/exam/sendsetprogess"] = x =>
            {
                if (x.Arg(0) == null || x.Arg(1) == null) return Msg("Message", "false");
                x.U.Progress[x.Arg(0)] = x.Arg(1);
                x.U.Practised[x.Arg(0)] = DateTime.Now;
                return Msg("Message", "true");
            },
            // paperId/topicId/classType/state/answer/examOver; an answer holding an unescaped '/' spans several segments.
            ["api/exam/postprogress"] = x =>
            {
                string paper = x.Arg(0), topic = x.Arg(1);
                if (paper == null || topic == null || Q(topic) == null || x.A.Length < 4) return Msg("Message", "false");
                string answer = x.A.Length > 5 ? string.Join("/", x.A.Skip(4).Take(x.A.Length - 5)) : x.A.Length > 4 ? x.A[4] : "";
                x.U.Answers[topic] = new Ans { PaperID = Q(topic).PaperID, State = x.A[3], Answer = answer, Time = DateTime.Now };
                int pos = Qs(paper).FindIndex(q => q.ID == topic);
                if (pos >= 0) x.U.Progress[paper] = (pos / 100 + 1) + "," + (pos % 100 + 1);   // page,card (1-based), as SendSetProgess's "1,1"
                x.U.Practised[paper] = DateTime.Now;
                return Msg("Message", "true");
            },
            ["api/exam/getanwser"] = x => Qs(x.Arg(0) ?? "").Where(q => x.U.Answers.ContainsKey(q.ID)).Select(q => new Dictionary<string, string>
                { { "TopicID", q.ID }, { "State", x.U.Answers[q.ID].State }, { "Answer", x.U.Answers[q.ID].Answer } }).ToList(),
            ["api/exam/getcomment"] = x =>
            {
                var all = seed.comments.Where(c => c.TopicID == x.Arg(0)).OrderByDescending(c => c.Time).ToList();
                int page;
                if (!int.TryParse(x.Arg(1), out page) || page < 1) page = 1;
                return new Dictionary<string, object> { { "total", all.Count.ToString() }, { "content", all.Skip((page - 1) * 10).Take(10).Select(c => new Dictionary<string, string>
                    { { "ID", c.ID }, { "UserName", c.UserName }, { "Content", c.Content }, { "CreateTime", c.Time.ToString("yyyy-MM-dd HH:mm") } }).ToList() } };
            },
            ["api/exam/getpaperflag"] = x => Msg("Message", x.Arg(0) != null && x.U.Flags.ContainsKey(x.Arg(0)) ? x.U.Flags[x.Arg(0)] : "0"),
            ["api/exam/getproblem"] = x =>
            {
                string topic = x.V("subjectclassid"), note;
                return JsonConvert.SerializeObject(topic != null && x.U.Notes.TryGetValue(topic, out note) ? note : "");
            },
            ["api/exam/postproblem"] = x =>
            {
                string topic = x.V("subjectclassid"), text = x.V("specialtype");
                if (topic == null || text == null || Q(topic) == null) return Msg("Message", "未收到题目或备忘内容");
                x.U.Notes[topic] = text;
                return Msg("Message", "TOTYPE");
            },
            ["addcomment"] = x =>
            {
                string topic = x.V("题目ID"), text = x.V("内容");
                if (topic == null || text == null || Q(topic) == null) return Msg("Message", "未收到题目或评论内容");
                seed.comments.Add(new Comment { ID = (seed.comments.Count + 1).ToString(), TopicID = topic, UserName = x.U.userName, Content = text, Time = DateTime.Now });
                return Msg("Message", "添加成功");
            },
            ["postfeedback"] = x => Report(x, "feedback", x.V("feedbackConten"), "failed feedback"),
            ["tool/team/add"] = x => Report(x, "report " + (x.V("tipType") ?? "") + " on " + x.V("questionId"), x.V("tipText"), "FAIL"),
        };

        static object Report(Ctx x, string kind, string text, string fail)
        {
            if (text == null) return Msg("Message", fail);
            reports.Add(kind + " from " + x.U.账号 + ": " + text);
            Console.WriteLine(reports[reports.Count - 1]);
            return Msg("Message", "OK");
        }
    }
}
