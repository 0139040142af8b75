/*
 * Copies an alternative location's name and address fields into a report model one to one. Nothing
 * is formatted and nothing is checked for null.
 */
using System.Drawing.Imaging;
using Common.Model;
using NerpLabels._Labels;
using Common.StringFormat;
using Common.MessageDictionary;
using ReportManager.Enum;

namespace ReportManager.ReportModel.ReportModel
{
    public class OtherLocationReportModel
    {
        public string Location { get; set; }
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }

        /// <summary>
        /// Every field is read directly from otherLocation, so a null argument fails at the first
        /// assignment.
        /// </summary>
        public OtherLocationReportModel(OtherLocationModel otherLocation)
        {
            Location = otherLocation.Location;
            Country = otherLocation.Country;
            Province = otherLocation.Province;
            City = otherLocation.City;
            Address = otherLocation.Address;
            PostalCode = otherLocation.PostalCode;
        }
    }
}
