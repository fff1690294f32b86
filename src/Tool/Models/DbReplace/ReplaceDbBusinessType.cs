/*
 * Rebuilds the business-type table from a window setting read at entryPath. Each key/value pair
 * becomes one MBusinessType row stamped with the caller's functionId, and then the table is
 * cleared and refilled. Unlike the ReplaceDbBase subclasses, it takes a path string and the
 * function id as arguments instead of a zip entry.
 */
using System.Collections.Generic;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using lanvaRen.Tool.Controllers.ReplaceDao;
using lanvaRen.Tool.Util;

namespace lanvaRen.Tool.Models.DbReplace
{
    public class ReplaceDbBusinessType
    {
        /// <summary>
        /// Set default value when Save setting AP
        /// </summary>
        /// <param name="entryPath"></param>
        /// <param name="dbAccess"></param>
        /// <param name="functionId"></param>
        public void UpdateDb(string entryPath, DBAccess dbAccess, string functionId)
        {
            var businessTypes = SettingHelper.GetWindowSetting(entryPath);
            // An empty setting returns before DeleteAll, so the existing rows stay in place.
            if (businessTypes.Values.Count == 0)
            {
                return;
            }

            var mBusinessTypes = new List<MBusinessType>();
            foreach (var businessType in businessTypes)
            {
                mBusinessTypes.Add(
                    new MBusinessType
                    {
                        Type = businessType.Key,
                        Name = businessType.Value,
                        CreateFunctionId = functionId,
                    }
                );
            }

            var dataAccess = new ReplaceDbBusinessTypeDataAccess(dbAccess);
            dataAccess.DeleteAll();
            foreach (MBusinessType mBusinessType in mBusinessTypes)
            {
                dataAccess.Insert(mBusinessType);
            }
        }
    }
}
