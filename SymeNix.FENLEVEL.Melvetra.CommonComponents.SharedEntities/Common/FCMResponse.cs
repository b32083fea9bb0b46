/*
 * Plain shapes for a response: counts of successes, failures and canonical_ids, plus one FCMResult
 * per entry in results, each carrying only message_id.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
  public class FCMResponse
  {
    public long multicast_id { get; set; }
    public int success { get; set; }
    public int failure { get; set; }
    public int canonical_ids { get; set; }
    public List<FCMResult> results { get; set; }
  }

  public class FCMResult
  {
    public String message_id { get; set; }
  }
}
