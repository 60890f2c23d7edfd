/*
 * Cloud reply carrying the saved data as one string value.
 */
namespace Assets.Scripts.Models
{
    public class CloudRestoreResponse
    {
        public string SaveData { get; set; }
    }
}
