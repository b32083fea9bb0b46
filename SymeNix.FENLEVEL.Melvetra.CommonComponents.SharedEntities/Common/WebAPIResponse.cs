/*
 * Carries Status, Code and Message strings for an API reply.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
  using System;

  public class WebAPIResponse
  {
    public String Status { get; set; }
    public String Code { get; set; }
    public String Message { get; set; }

    public WebAPIResponse()
    {
      // Status starts as OK; Code and Message stay null until set.
      this.Status = "OK";
    }
  }
}
