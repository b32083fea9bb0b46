/*
 * Limits Newtonsoft.Json serialization to a given list of property names by filtering the
 * properties the default resolver would produce. The list is held by reference and read whenever a
 * contract is created.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class AnagraficaContractResolver : DefaultContractResolver
    {
        IList<string> _propertiesToSerialize;

        public AnagraficaContractResolver(IList<string> propertiesToSerialize)
        {
            _propertiesToSerialize = propertiesToSerialize;
        }

        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            // Matching uses the serialized PropertyName and the list's own Contains, so a name
            // must match as the list compares it.
            return
                (from p in base.CreateProperties(type, memberSerialization)
                 where _propertiesToSerialize.Contains(p.PropertyName)
                 select p).ToList();
        }
    }
}
