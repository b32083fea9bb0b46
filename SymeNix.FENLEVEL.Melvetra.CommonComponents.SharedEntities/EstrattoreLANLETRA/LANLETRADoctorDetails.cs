/*
 * Holds one doctor's details tied to a survey id. The Name, DayOfBirth and Gender setters store
 * the value and then call the base model's change notification with the property name. Id and
 * SurvayId are plain auto-properties that raise nothing.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA
{
    public class LANLETRADoctorDetails : BaseModel
    {
        #region Properties

        public Int32 Id { get; set; }

        public Int32 SurvayId { get; set; }

        private String _name;
        /// <summary>
        /// Name of doctor
        /// </summary>
        public String Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // The string must match the property name exactly, and it is raised on every
                // assignment, even an unchanged value, since no equality check comes first.
                OnPropertyChanged("Name");
            }
        }

        private DateTime? _dayOfBirth;

        public DateTime? DayOfBirth
        {
            get { return _dayOfBirth; }
            set
            {
                _dayOfBirth = value;
                OnPropertyChanged("DayOfBirth");
            }
        }

        /// <summary>
        /// Nullable, so an unset gender stays distinct from every enum value, including zero.
        /// </summary>
        private GenderEnum? _gender;

        public GenderEnum? Gender
        {
            get { return _gender; }
            set
            {
                _gender = value;
                OnPropertyChanged("Gender");
            }
        }


        #endregion
    }
}
