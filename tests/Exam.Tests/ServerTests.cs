/*
 * Checks the server's replies to login, to the paged question list and to an uploaded answer. Each
 * test logs in first, then parses the JSON strings the helpers return into DataTable or JObject
 * and reads single fields.
 */
using System.Data;
using System.Linq;
using Exam.App_Code;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using static Exam.Tests.ClientTestHelpers;

namespace Exam.Tests
{
    // The stand-in server as the client reaches it: through OAuthFunc.GetApiResult and the paths
    // in the client's Resources.
    [Collection("server")]
    public class ServerTests
    {
        [Fact]
        public void LoginGivesTheUserRowAndAWrongPasswordFalse()
        {
            // A right password returns a JSON table; a wrong one returns the bare text false, so
            // the second call is compared as a string, not parsed.
            DataTable user = JsonConvert.DeserializeObject<DataTable>(DoLogin("student2", "654321"));
            Assert.Equal("student2", user.Rows[0]["账号"]);
            Assert.Equal("false", DoLogin("student2", "123456"));
        }

        [Fact]
        public void PageOfQuestionsGivesTotalPageSumAndRows()
        {
            DoLogin("student1", "123456");
            JObject page = JsonConvert.DeserializeObject<JObject>(Api("GetPaperByTreeNodePaging", "p1", "0", "100", "0"));
            // The rows come as a JSON string under content, so they are parsed a second time.
            DataTable rows = JsonConvert.DeserializeObject<DataTable>(page["content"].ToString());
            Assert.Equal(rows.Rows.Count, (int)page["total"]);
            Assert.Equal(rows.Rows.Count, (int)page["PageSum"]);
            Assert.Equal("q101", rows.Rows[0]["ObjCode"]);
            Assert.Equal("单选", rows.Rows[0]["Judges"]);
        }

        [Fact]
        public void UploadedAnswerReadsBackAsSaved()
        {
            DoLogin("student2", "654321");
            Assert.Equal("true", JsonConvert.DeserializeObject<ShowMessage>(Api("PostProgress", "p1", "q102", "0", "1", "A/C 选", "0")).Message);
            // Single fails the test if q102 has no saved row or more than one.
            DataRow saved = JsonConvert.DeserializeObject<DataTable>(Api("GetAnwser", "p1")).Select("TopicID = 'q102'").Single();
            Assert.Equal("1", saved["State"]);
            Assert.Equal("A/C 选", saved["Answer"]);
        }
    }
}
