/*
 * Checks BrowserCriterion against bare user agent strings: with IPhone chosen, it must match an
 * iPhone agent and reject an Android one, although the enum member is spelled IPhone and the agent
 * says iPhone.
 */
using System.Web;
using EPiServer.MobilePack.Core;
using Xunit;

namespace EPiServer.MobilePack.Tests
{
    public class BrowserCriterionTest
    {
        /// <summary>
        /// Only UserAgent is overridden, and every other member of HttpRequestBase throws
        /// NotImplementedException, so the criterion may read nothing else from the request.
        /// </summary>
        private class Request : HttpRequestBase
        {
            public string Agent;

            public override string UserAgent
            {
                get { return this.Agent; }
            }
        }

        private class Context : HttpContextBase
        {
            public Request Agent = new Request();

            public override HttpRequestBase Request
            {
                get { return this.Agent; }
            }
        }

        [Fact]
        public void MatchesTheChosenBrowserIgnoringCase()
        {
            var criterion = new BrowserCriterion { Model = new BrowserModel { Browser = BrowserType.IPhone } };
            var context = new Context();
            context.Agent.Agent = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) AppleWebKit/605.1.15";
            Assert.True(criterion.IsMatch(null, context));
            context.Agent.Agent = "Mozilla/5.0 (Linux; Android 14; Pixel 8) AppleWebKit/537.36 Chrome/120.0 Mobile";
            Assert.False(criterion.IsMatch(null, context));
        }
    }
}
