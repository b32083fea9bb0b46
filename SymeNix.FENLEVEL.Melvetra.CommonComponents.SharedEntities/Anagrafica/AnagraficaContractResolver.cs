/*
 * Limits Json.NET output to a whitelist of property names given at construction: the default
 * resolver builds every property, and any property whose JSON name is not listed is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class AnagraficaContractResolver : DefaultContractResolver
    {
        private IList<string> _propertiesToSerialize;

        public AnagraficaContractResolver(IList<string> propertiesToSerialize)
        {
            _propertiesToSerialize = propertiesToSerialize;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            IList<JsonProperty> list = base.CreateProperties(type, memberSerialization);             
            // Contains on a List<string> is exact and case-sensitive, so a listed name must match
            // the JSON name.
            return (IList<JsonProperty>)list.Where(p => _propertiesToSerialize.Contains(p.PropertyName)).ToList<JsonProperty>();
        }
    }
}
