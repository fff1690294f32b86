/*
 * Maps a life cycle value to its Japanese display name, either directly or from a submission unit
 * code that LifeCycleHelper first turns into a life cycle. Only Application and Response have
 * names in the table, and the string overload delegates to the nullable overload.
 */
using System.Collections.Generic;
using lanvaRen.Common.Constants;
using lanvaRen.Common.Extensions;

namespace lanvaRen.Validator.Report
{
    public static class LifeCycleMap
    {
        private static readonly Dictionary<LifeCycle?, string> lifeCycleNameMap = new Dictionary<LifeCycle?, string>()
        {
            {LifeCycle.Application, "申請ライフサイクル"},
            {LifeCycle.Response, "回答ライフサイクル"}
        };

        public static string GetName(LifeCycle? lifeCycle)
        {
            return lifeCycleNameMap.GetValueExt(lifeCycle);
        }

        public static string GetName(string jpSubmissionUnitCode)
        {
            var lifeCycle = LifeCycleHelper.FromJpSubmissionUnitCode(jpSubmissionUnitCode);
            return GetName(lifeCycle);
        }
    }
}
