/*
 * Reports a health-check outcome as a success flag, numeric status and message, set directly or
 * derived from an HttpStatusCode.
 */
using System;
using System.Net;

namespace Calvetro.Club.Domain.DTO;

[Serializable()]
public class HealthCheckDTO
{
    public bool Success { get; set; }
    public int Status { get; set; }
    public string Message { get; set; }
    public HealthCheckDTO()
    {
    }

    public HealthCheckDTO(bool Success, int Status, string Message)
    {
        this.Success = Success;
        this.Status = Status;
        this.Message = Message;
    }

    /// <summary>
    /// Only 200 OK counts as success, so 204 gives Success false; with no message the enum name is
    /// used, e.g. NotFound gives Status 404 and Message NotFound.
    /// </summary>
    public HealthCheckDTO(HttpStatusCode StatusCode, string Message = null)
    {
        Status = (int)StatusCode;
        Success = StatusCode == HttpStatusCode.OK;
        this.Message = Message == null ? StatusCode.ToString() : Message;
    }
}
