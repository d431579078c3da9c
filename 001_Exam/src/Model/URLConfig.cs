/*
 * Holds one static table that maps short action keys to server-relative request paths, each of
 * them under "/client/".
 */
using System.Collections.Generic;

namespace Exam.Model
{
    public class URLConfig
    {
        /// <summary>
        /// The table is a public, writable static field shared by the whole process, so a change
        /// made by any caller is seen everywhere. Lookups use the default case-sensitive comparer,
        /// so "getRecord" and "GetRecord" are different keys, and reading an absent key through the
        /// indexer throws KeyNotFoundException. A key repeated in this initializer would make Add
        /// throw while the type initializes. Keys need not echo their paths: "subScorefree" maps to
        /// "/client/submitExamication".
        /// </summary>
        public static Dictionary<string, string> dics = new Dictionary<string, string>()
        {
           { "parentInfo","/client/parentInfo"},
           { "examInfo","/client/examInfo"},
           { "get_user_exams","/client/examList"},
           { "get_user_score","/client/queryScore"},
           { "get_subject","/client/getSubject"},
           { "getVipSyncInfo","/client/vipSyncInfo"},
           { "getParentMessage","/client/getMessage"},
           { "changePassWord","/client/updateSubmit"},
           { "help_message", "/client/helpInfo"},
           {"queryAgency","/client/getAgency"},
           {"check_code","/client/sureCode"},
           {"getAppVersionInfo","/client/getAppVersion"},
           {"readytest","/client/examReady"},
           {"StartPratice","/client/examStart"},
           {"getRecord","/client/getRecord"},
           {"subexamination","/client/submitExam"},
           {"queryerror","/client/queryRecord"},
           {"randomquestion","/client/getRandomQuestions"},
           {"querycollection","/client/getCollect"},
           {"getCollectQuestions","/client/getCollectQuestions"},
           {"reportTime","/client/reportTime"},
           {"getFreesubject","/client/getFreeSubject"},
           {"getFreeQuestion","/client/getFreeQuestion"},
           {"subScorefree","/client/submitExamication"},
           {"executeError","/client/execErrorQuestion"},
           {"issue","/client/getIssuesWrong"},
           {"questionError","/client/getQuestionError"},
           {"issueCwCl","/client/getIssuesWrongCl"},
           {"issueCwTik","/client/getIssuesWrongTik"},
           {"submitQuestion","/client/submitQuestion"},
           {"collection", "/client/addCollect"},
           {"exam_paper","/client/getExamPaper"},
           {"ExamPaperScore","/client/submitExamPaper"},
           {"previewAgenda","/client/getExamNotice"},
           {"identitytype","/client/getIdentity"},
           {"getIntegral","/client/getScore"},
           {"exchangeIntegral","/client/exchangeScore"},
           {"RecordExchangeIntegral","/client/recordScore"},
           {"getRanking","/client/getBillboardList"},
           {"getProvincialAgency","/client/getProvinceAgency"},
           {"getCityAgency","/client/getCityAgency"},
           {"openedSimulation","/client/submitCode"},
           {"confirmTransact","/client/affirmExchange"},
           {"recordExchange","/client/addRecordExchange"},
        };
    }
}
