/*
 * Holds one optional string; JSON serialization uses the snake-case property name autologin_hash
 * as the key.
 */
namespace Calvetro.Club.Domain.DTO;

public class AutoLoginHashDTO
{
    public string? autologin_hash { get; set; }
}
