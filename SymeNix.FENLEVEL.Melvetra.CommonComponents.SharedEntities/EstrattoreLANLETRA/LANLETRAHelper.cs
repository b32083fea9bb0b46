/*
 * Turns an enum's members into value/label pairs by using each member's Description text as a
 * resource key. It also copies a survey and gives the copy a new DoctorsDetailList filled with
 * clones of each entry.
 */
using System;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA
{
    public static class LANLETRAHelper
    {
        public static object[] GetValuesAndDescriptions(Type enumType)
        { 
            var values = Enum.GetValues(enumType).Cast<object>();
            var descriptioValues = values.Select(value => new
            {
                Value = value,
                Description = Resources.ResourceManager.GetString(
                value.GetType().GetMember(value.ToString())[0].GetCustomAttributes(true).OfType<DescriptionAttribute>().First().Description
                )
            });
            return descriptioValues.ToArray();
        }
        public static LANLETRASurvay Clone(LANLETRASurvay oldSurvay)
        {
            var newSurvay = oldSurvay.Clone() as LANLETRASurvay;
            var oldDoctorsDetailList = new ObservableCollection<LANLETRADoctorDetails>(oldSurvay.DoctorsDetailList);

            // The copy gets its own collection, so adding or removing doctors on one survey leaves
            // the other's list unchanged.
            newSurvay.DoctorsDetailList = new ObservableCollection<LANLETRADoctorDetails>();
            foreach (var doctor in oldDoctorsDetailList)
            {
                newSurvay.DoctorsDetailList.Add(doctor.Clone() as LANLETRADoctorDetails);
            }
            return newSurvay;
        }
    }
}
