/*
 * Holds account fields for a player; Player references it but excludes it from JSON.
 */
namespace Assets.Scripts.Models
{
    public class PlayerData
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public string UserName { get; set; }
        public int UserID { get; set; }
        public int UserDeviceID { get; set; }
    }
}
