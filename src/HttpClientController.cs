/*
 * Sends cloud save, backup, restore and restore-completion requests as JSON POSTs to paths under a
 * configurable base address. Each public call builds a request carrying the auth key and passes it
 * to the generic Post. A null body there, meaning a non-success status, becomes null or false for
 * the caller. The instance registers itself as a static singleton in Awake, so the last one
 * awakened is the one other code reaches.
 */
using Assets.Scripts.Models;
using Assets.Utils;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

public class HttpClientController : MonoBehaviour
{
    HttpClient httpClient = new HttpClient();

    /// <summary>
    /// The base address is joined to each path by plain concatenation, so it must end with a slash
    /// for paths such as "api/cloudsave" to join correctly.
    /// </summary>
    public string baseAddress;
    public string AuthKey { get; set; }
    public static HttpClientController Instance { get; set; }
    private void Awake()
    {
        Instance = this;
        AuthKey = "YOUR_AUTH_KEY";
    }

    public async Task<CloudSaveResponse> CloudSave()
    {
        CloudSaveRequest request = new CloudSaveRequest()
        {
            SaveData = JsonConvert.SerializeObject(StateManager.Instance.player),
            DeviceID = SystemInfo.deviceUniqueIdentifier,
            AuthKey = AuthKey
        };
        string result = await Post<CloudSaveRequest>("api/cloudsave", request);
        if (result != null) {
            return JsonConvert.DeserializeObject<CloudSaveResponse>(result);
        }
        return null;
    }

    /// <summary>
    /// Unlike CloudSave, the response body is thrown away; only whether the status was a success is
    /// reported.
    /// </summary>
    public async Task<bool> CloudBackup()
    {
        CloudSaveRequest request = new CloudSaveRequest() {
            SaveData = JsonConvert.SerializeObject(StateManager.Instance.player),
            DeviceID = SystemInfo.deviceUniqueIdentifier,
            AuthKey = AuthKey
        };
        string result = await Post<CloudSaveRequest>("api/cloudbackup", request);
        if (result != null ) { 
            return true;
        }
        return false;
    }

    public async Task<CloudRestoreResponse> CloudRestore(string restoreKey)
    {   
        CloudRestoreRequest request = new CloudRestoreRequest() {
            AuthKey = AuthKey,
            RestoreKey = restoreKey
        };
        string result = await Post<CloudRestoreRequest>("api/cloudrestore", request);
        if (result != null) {
            return JsonConvert.DeserializeObject<CloudRestoreResponse>(result);
        }
        return null;
    }

    /// <summary>
    /// Sends the same request shape as CloudRestore but to the completion path. True means only
    /// that the server answered with a success status.
    /// </summary>
    public async Task<bool> CompleteRestore(string restoreKey)
    {   
        CompleteRestoreRequest request = new CompleteRestoreRequest() {
            AuthKey = AuthKey,
            RestoreKey = restoreKey
        };
        string result = await Post<CompleteRestoreRequest>("api/cloudcomplete", request);
        if (result != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the body for any success status and null otherwise. Exceptions from PostAsync, such
    /// as network failures, are not caught here and reach the awaiting caller.
    /// </summary>
    public async Task<string> Post<T>(string url, T data)
    {
        StringContent content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
        HttpResponseMessage response = await httpClient.PostAsync (baseAddress + url, content);
        if (response.IsSuccessStatusCode){
            return await response.Content.ReadAsStringAsync();
        }
        return null;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
