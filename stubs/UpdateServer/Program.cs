// Stand-in for the update web service that XSystem.Update's SOAP client (Checker/Reference.cs) calls.
// It answers Check(fileVersionID) from programs.json on http://localhost:<port>/CheckForNewVersion.asmx.
// Usage: dotnet run --project stubs/UpdateServer [-- port [data file]]   (port 5080 by default)
using System.ServiceModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using SoapCore;

int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
string dataPath = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "programs.json");

WebApplicationBuilder builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.Services.AddSoapCore();
builder.Services.AddSingleton(new CheckForNewVersion(dataPath));
WebApplication app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<CheckForNewVersion>("/CheckForNewVersion.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
Console.WriteLine($"Update server stand-in on http://localhost:{port}/CheckForNewVersion.asmx");
app.Run($"http://localhost:{port}");

[ServiceContract(Namespace = "http://www.vendor.example/")]
public class CheckForNewVersion
{
    private readonly List<ProgramData> _programs;

    public CheckForNewVersion(string dataPath)
    {
        _programs = JsonSerializer.Deserialize<List<ProgramData>>(File.ReadAllText(dataPath));
    }

    /// <summary>
    /// The program's name and version, the newest version's URL and number when a newer one exists, and the
    /// developer message; null for an unknown ID.
    /// </summary>
    [OperationContract]
    public CheckForNewVersionInfo Check(int fileVersionID)
    {
        foreach (ProgramData program in _programs)
        {
            VersionData current = program.Versions.Find(v => v.ID == fileVersionID);
            if (current == null)
                continue;

            VersionData newest = program.Versions[program.Versions.Count - 1];
            bool isNewest = newest == current;
            return new CheckForNewVersionInfo
            {
                Name = program.Name,
                CurrentFileVersionID = current.ID,
                CurrentVersion = current.Version,
                NewFileUrl = isNewest ? null : newest.Url,
                NewVersion = isNewest ? null : newest.Version,
                CurrentDeveloperMessage = program.DeveloperMessage,
                CurrentDeveloperMessagePriority = program.DeveloperMessagePriority
            };
        }
        return null;
    }
}

[XmlType(Namespace = "http://www.vendor.example/")]
public class CheckForNewVersionInfo
{
    public string NewFileUrl { get; set; }
    public string NewVersion { get; set; }
    public int CurrentFileVersionID { get; set; }
    public string CurrentVersion { get; set; }
    public string CurrentDeveloperMessage { get; set; }
    public Priority CurrentDeveloperMessagePriority { get; set; }
    public string Name { get; set; }
}

[XmlType(Namespace = "http://www.vendor.example/")]
[JsonConverter(typeof(JsonStringEnumConverter<Priority>))]
public enum Priority { Lowest, Low, Normal, High, Highest }

/// <summary>A program of the data file; its versions run from the oldest to the newest.</summary>
public class ProgramData
{
    public string Name { get; set; }
    public List<VersionData> Versions { get; set; }
    public string DeveloperMessage { get; set; }
    public Priority DeveloperMessagePriority { get; set; }
}

public class VersionData
{
    public int ID { get; set; }
    public string Version { get; set; }
    public string Url { get; set; }
}
