/*
 * CsvHelper class map that reads an MCheckRule from 29 positional columns, 0 through 28;
 * ReplaceDbCheckRule passes it to DbInsertList.ReadCsv. A file whose columns are shifted or
 * reordered puts values into the wrong properties or fails conversion, so any change to the CSV
 * layout must be matched here index by index.
 */
using CsvHelper.Configuration;

namespace lanvaRen.Tool.Models.Mapper
{
    /// <summary>
    /// CheckRuleの変換マスター
    /// </summary>
    internal class MapMCheckRule : ClassMap<DB.Model.MCheckRule>
    {
        public MapMCheckRule()
        {
            Map(x => x.CheckRuleId).Index(0);
            Map(x => x.CheckFunctionId).Index(1);
            Map(x => x.CheckRuleNotificationId).Index(2);
            Map(x => x.ExecutionOrder).Index(3);
            Map(x => x.VerificationTarget).Index(4);
            Map(x => x.TargetElement).Index(5);
            Map(x => x.CheckOverview).Index(6);
            Map(x => x.CheckDetail).Index(7);
            Map(x => x.Precondition).Index(8);
            Map(x => x.Remarks).Index(9);
            Map(x => x.ParameterCountDetail).Index(10);
            Map(x => x.ParameterCountPre).Index(11);
            // For example, a row's thirteenth field (index 12) fills ApplyingFlagOnInitial and its
            // fourteenth (index 13) fills ApplyingFlagOnRevision.
            Map(x => x.ApplyingFlagOnInitial).Index(12);
            Map(x => x.ApplyingFlagOnRevision).Index(13);
            Map(x => x.ApplyingFlagForEctdA).Index(14);
            Map(x => x.ApplyingFlagForEctdB).Index(15);
            Map(x => x.ApplyingFlagForEctdC).Index(16);
            Map(x => x.ApplyingFlagForApplicationLifecycle).Index(17);
            Map(x => x.ApplyingFlagForAnswerLifecycle).Index(18);
            Map(x => x.ApplyingCategory).Index(19);
            Map(x => x.ErrorCategoryChangeDisabledFlag).Index(20);
            Map(x => x.ReceiptDisabledFlag).Index(21);
            Map(x => x.ToolDisabledFlag).Index(22);
            Map(x => x.CreateUserId).Index(23);
            // The value read into CreateFunctionId from column 24 is overwritten with the base
            // FunctionId by ReplaceDbCheckRule before the row is inserted.
            Map(x => x.CreateFunctionId).Index(24);
            Map(x => x.CreateDate).Index(25);
            Map(x => x.UpdateUserId).Index(26);
            Map(x => x.UpdateFunctionId).Index(27);
            Map(x => x.UpdateDate).Index(28);
        }
    }
}
