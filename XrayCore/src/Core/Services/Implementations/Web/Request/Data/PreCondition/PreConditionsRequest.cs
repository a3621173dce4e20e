/*
 * Describes a GET of the preconditions attached to one test, with the test key placed in the Xray
 * REST path. The Test overload forwards test.Key, so it needs a non-null test. No parameters,
 * headers or body are sent.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.PreCondition
{
    public class PreConditionsRequest : BaseRequest
    {
        public readonly string TestKey;

        public override Method Method => Method.GET;

        public override string Path => $"/rest/raven/1.0/api/test/{ TestKey }/preconditions";

        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;
        public PreConditionsRequest(string testKey)
        {
            TestKey = testKey;
        }
        public PreConditionsRequest(Domain.Test.Test test) : this(test.Key) { }
    }
}
