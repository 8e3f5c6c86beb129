using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
    /// <summary>The buttons of the programs' sections (book Botones).</summary>
    public class CLS_Button
    {
        public const string BookName = "Botones";

        /// <summary>The buttons of the button's configuration, program and section (and prompt, when it has one), by Order.</summary>
        public List<CLS_ButtonInfo> FindBy(CLS_ButtonInfo button)
        {
            var equals = new Dictionary<string, object> { { "IdConfiguracion", button.IdConfiguracion }, { "ProgramName", button.ProgramName }, { "ProgramSectionName", button.ProgramSectionName } };
            if (!string.IsNullOrEmpty(button.Prompt))
                equals.Add("Prompt", button.Prompt);
            return CLS_InternalBook.Find(BookName, equals).AsEnumerable().Select(row => new CLS_ButtonInfo
            {
                Id = Convert.ToInt32(row["NUM_DOC"]),
                IdConfiguracion = Convert.ToInt32(row["IdConfiguracion"]),
                ProgramName = row["ProgramName"].ToString(),
                ProgramSectionName = row["ProgramSectionName"].ToString(),
                Prompt = row["Prompt"].ToString(),
                Description = row["Description"].ToString(),
                MinetraOptionType = (CLS_OptionTypeInfo.eMinetraElement)Convert.ToInt32(row["MinetraOptionType"]),
                ProcessType = (CLS_ButtonInfo.eType)Convert.ToInt32(row["ProcessType"]),
                OptionTypeId = row["OptionTypeId"].ToString(),
                ExeFullPath = row["ExeFullPath"].ToString(),
                ExeParameters = row["ExeParameters"].ToString(),
                MinetraParameters = row["MinetraParameters"].ToString(),
                Order = Convert.ToInt32(row["Orden"]),
                Enabled = Convert.ToBoolean(row["Enabled"]),
                IconPath = row["IconPath"].ToString()
            }).OrderBy(b => b.Order).ToList();
        }

        /// <summary>The button of that program, section and prompt (outside any configuration), or null.</summary>
        public CLS_ButtonInfo GetEntityObject(string programName, string sectionName, string prompt)
        {
            return FindBy(new CLS_ButtonInfo { ProgramName = programName, ProgramSectionName = sectionName, Prompt = prompt }).FirstOrDefault();
        }

        /// <summary>Stores the button (a new one when its Id is 0); returns its Id.</summary>
        public int Save(CLS_ButtonInfo button)
        {
            button.Id = CLS_InternalBook.Save(BookName, button.Id, new Dictionary<string, object>
            {
                { "IdConfiguracion", button.IdConfiguracion }, { "ProgramName", button.ProgramName }, { "ProgramSectionName", button.ProgramSectionName },
                { "Prompt", button.Prompt }, { "Description", button.Description }, { "MinetraOptionType", (int)button.MinetraOptionType },
                { "ProcessType", (int)button.ProcessType }, { "OptionTypeId", button.OptionTypeId }, { "ExeFullPath", button.ExeFullPath },
                { "ExeParameters", button.ExeParameters }, { "MinetraParameters", button.MinetraParameters }, { "Orden", button.Order },
                { "Enabled", button.Enabled }, { "IconPath", button.IconPath }
            }, null);
            return button.Id;
        }

        /// <summary>Stores the icon file's image in button Id's record, so that every machine shows it.</summary>
        public void UploadIconImageFile(int Id, string path, string user)
        {
            CLS_InternalBook.Save(BookName, Id, new Dictionary<string, object> { { "Icon", File.ReadAllBytes(path) }, { "IconUsuario", user } }, null);
        }
    }
}
