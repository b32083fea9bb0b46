/*
 * Describes an insulin entry with an identifier, a description and a textual colour code, and
 * converts that code into WPF Color and Brush values for display.
 */
using System.Windows.Media;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
	using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
    #region InsulinType
    public class InsulinType : BaseModel
    {
        #region member variables
        int m_Id_Insulin;
        string m_Description;
        string m_ColorCode;
        #endregion

        #region public properties

        public int Id_Insulin
        {
            get { return m_Id_Insulin; }
            set
            {
                m_Id_Insulin = value;
                OnPropertyChanged("Id_Insulin");
            }
        }
        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                OnPropertyChanged("Description");
            }
        }
        public string ColorCode
        {
            get
            {
                return m_ColorCode;
            }
            set
            {
                m_ColorCode = value;
                OnPropertyChanged("ColorCode");
                // Color is computed from the code, so its name is raised here too for bindings to
                // refresh.
                OnPropertyChanged("Color");
            }
        }

        public Color Color
        {
            // Parses on every read using WPF colour string formats such as #RRGGBB or a named
            // colour; a code that cannot be parsed throws.
            get { return (Color)ColorConverter.ConvertFromString(m_ColorCode); }
        }

        public Brush Brush
        {
            // Builds a new brush from the same code on each read.
            get { return (Brush)new BrushConverter().ConvertFromString(m_ColorCode); }
        }
        #endregion

    }
    #endregion
}
