/*
 * Copies a user's account and contact details into a report row. The user level is replaced with
 * its display name from the "UserLevel" enum lookup.
 */
using Common.MessageDictionary;
using Common.Model;
using System;

namespace ReportManager.ReportModel.ReportModel
{
    public class UsersReportModel
    {
        public String ID { get; set; }
        public String UserLevel { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }
        public String Name { get; set; }
        public String Surname { get; set; }
        public String Cell { get; set; }
        public String Email { get; set; }
        public String Info { get; set; }

        public UsersReportModel(UserModel userModel)
        {
            MessageDictonaryManager mdg = Common.MessageDictionary.MessageDictonaryManager.Instance();
            this.ID = userModel.ID.ToString();
            this.Username = userModel.Username;
            this.Password = userModel.Password;
            // The level is looked up using the enum value's text, which gives localized wording
            // instead of the raw value.
            this.UserLevel = mdg.GetNameFromEnumValue("UserLevel", userModel.UserLevel.ToString());
            this.Name = userModel.Name.ToString();
            this.Surname = userModel.Surname.ToString();
            this.Cell = userModel.Cell.ToString();
            this.Email = userModel.Email.ToString();
            this.Info = userModel.Info.ToString();
        }
    }
}
