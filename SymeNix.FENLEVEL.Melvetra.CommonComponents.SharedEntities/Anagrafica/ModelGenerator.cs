/*
 * Builds a class at run time, named after the entity and derived from AnagraficaDinamica, with one
 * notifying property for each ImpostazioniAnagrafica entry whose Nome the base class does not
 * already expose. The constructor builds nothing. The first read of ClassType (directly, through
 * PropertiesInfo or through CreateNew) runs CompileResultType and caches its result. That compile
 * step also fills ClassTypeList, so ClassTypeList stays null until ClassType has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class ModelGenerator
    {
        private List<PropertyBuilder> m_PropertyBuilder;
        private List<PropertyInfo> m_PropertiesInfo;
        /// <summary>
        /// Supplied by the caller. Only the Nome and ClrType of each entry are read when the type
        /// is built.
        /// </summary>
        private List<ImpostazioniAnagrafica> m_Properties;

        private Type m_ClassType;
        private string m_ClassName;

        public List<PropertyInfo> PropertiesInfo
        {
            get
            {
                if(m_PropertiesInfo == null)
                {
                    m_PropertiesInfo = ClassType.GetProperties().ToList();
                }
                return m_PropertiesInfo;
            }
        }

        public Type ClassType
        {
            get
            {
                if(m_ClassType == null) m_ClassType = CompileResultType();
                return m_ClassType;
            }
        }

        /// <summary>
        /// Set as a side effect of CompileResultType, e.g. List&lt;X&gt; when the emitted type is
        /// X.
        /// </summary>
        public Type ClassTypeList { get; private set; }

        public string ClassName
        {
            get
            {
                return m_ClassName;
            }
        }


        public ModelGenerator(string EntityName, List<ImpostazioniAnagrafica> EntityProperties)
        {
            m_ClassName = EntityName;
            m_Properties = EntityProperties;
        }

        public Object CreateNew()
        {
            var obj =  Activator.CreateInstance(ClassType);
            return obj;
        }

        private Type CompileResultType()
        {
            var tb = GetTypeBuilder();
            // Gives the emitted type a parameterless constructor that chains to the base one;
            // Activator.CreateInstance in CreateNew relies on it.
            var constructor = tb.DefineDefaultConstructor(MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.SpecialName | MethodAttributes.RTSpecialName);

            m_PropertyBuilder = new List<PropertyBuilder>();

            // Names are matched with List.Contains, so the match is exact and case-sensitive. If
            // the base class exposes X, an entry named X is skipped and the inherited X is used,
            // but an entry named x is still emitted.
            var existingProperties = typeof(AnagraficaDinamica).GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => p.Name).ToList();

            var tmpEsenList = m_Properties.Where(p => !existingProperties.Contains(p.Nome)).ToList();

            tmpEsenList.ForEach(p =>
            {
                CreateProperty(tb, p.Nome, p.ClrType);
            });
            // CreateType seals the builder, so every property has to be added before this call.
            var objectType = tb.CreateType();

            //Create the type of List
            Type listType = typeof(List<>);
            // ClassTypeList comes from building the closed List<> type over the new type and
            // reading the type of an empty instance of it.
            var constructedListType = listType.MakeGenericType(objectType);

            //Create an instance of the type List
            var instanceOfList = Activator.CreateInstance(constructedListType);

            //Get The type of the list.
            this.ClassTypeList = instanceOfList.GetType();
          
            return objectType;
        }
            
        private TypeBuilder GetTypeBuilder()
        {
            var typeSignature = ClassName;
            var an = new AssemblyName(typeSignature);
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(an,
                                                              AssemblyBuilderAccess.Run);

            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule("MainModule");
            TypeBuilder tb = moduleBuilder.DefineType(typeSignature,
                                TypeAttributes.Public |
                                TypeAttributes.Class |
                                TypeAttributes.AutoClass |
                                TypeAttributes.AnsiClass |
                                TypeAttributes.BeforeFieldInit |
                                TypeAttributes.AutoLayout,
                                typeof(AnagraficaDinamica));
            return tb;
        }

        private void CreateProperty(TypeBuilder tb, string propertyName, Type propertyType)
        {

            // The backing field is private and named with a leading underscore. For example, a
            // property Peso gets the field _Peso and the accessors get_Peso and set_Peso.
            FieldBuilder fieldBuilder = tb.DefineField("_" + propertyName, propertyType, FieldAttributes.Private);

            PropertyBuilder propertyBuilder = tb.DefineProperty(propertyName, PropertyAttributes.HasDefault, propertyType, null);
            MethodBuilder getPropMthdBldr = tb.DefineMethod("get_" + propertyName, MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.HideBySig | MethodAttributes.SpecialName, propertyType, Type.EmptyTypes);
            ILGenerator getIl = getPropMthdBldr.GetILGenerator();

            // Looked up on the base class by name and a single string parameter; the setter below
            // calls it with the property name.
            var methodInfo = typeof(AnagraficaDinamica).GetMethod("OnPropertyChanged", new Type[] { typeof(string) });
            getIl.Emit(OpCodes.Ldarg_0);
            getIl.Emit(OpCodes.Ldfld, fieldBuilder);
            getIl.Emit(OpCodes.Ret);

            MethodBuilder setPropMthdBldr =
                tb.DefineMethod("set_" + propertyName, MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.HideBySig | MethodAttributes.SpecialName, null, new Type[] { propertyType });
            var setIl = setPropMthdBldr.GetILGenerator();

            var modifyProperty = setIl.DefineLabel();
            var exitSet = setIl.DefineLabel();

            //declare label
            setIl.MarkLabel(modifyProperty);

            // Setter body: store the argument in the backing field, then pass the property name as
            // a string literal to OnPropertyChanged on this instance. Every assignment therefore
            // notifies, even when the value does not change.
            setIl.Emit(OpCodes.Ldarg_0);
            setIl.Emit(OpCodes.Ldarg_1);
            setIl.Emit(OpCodes.Stfld, fieldBuilder);

            setIl.Emit(OpCodes.Ldarg_0);
            setIl.Emit(OpCodes.Ldstr, string.Format("{0}", propertyName));
            setIl.Emit(OpCodes.Call, methodInfo);
            setIl.Emit(OpCodes.Nop);
            setIl.Emit(OpCodes.Nop);

            setIl.MarkLabel(exitSet);
            setIl.Emit(OpCodes.Ret);

            propertyBuilder.SetGetMethod(getPropMthdBldr);
            propertyBuilder.SetSetMethod(setPropMthdBldr);

            m_PropertyBuilder.Add(propertyBuilder);
        }
    }
}
