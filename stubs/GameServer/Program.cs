// Stand-in for the game's web server: the score pages under http://scores.example/,
// PostCommand.php under http://commands.example/ and http://127.0.0.1/addscore.php.
// The game reaches it through http_proxy=http://127.0.0.1:PORT, so requests arrive in absolute
// form and are routed on their path alone. Users (with their three scores) and support messages
// live in memory. Start: dotnet run --project stubs/GameServer -- --urls http://127.0.0.1:PORT
using System.Security.Cryptography;
using System.Text;

string SecretKey = Environment.GetEnvironmentVariable("WORDGAME_SCORE_KEY") ?? ""; // HSController.secretKey
var users = new List<User>();     // in order of registration
var messages = new List<string>(); // Support's messages

var app = WebApplication.CreateBuilder(args).Build();

// Md5Sum of HSController: lower-case hex MD5 of the UTF-8 text.
bool HashOk(IFormCollection f, string name) =>
    f["hash"] == Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(name + f["score"] + SecretKey)));
int Int(IFormCollection f, string key) => int.TryParse(f[key], out var n) ? n : 0;
User Find(string name) => users.Find(u => u.Name == name);
User FindOrAdd(string name)
{
    var u = Find(name);
    if (u == null) users.Add(u = new User { Name = name });
    return u;
}
// <count>NumBreak<names, each ending in \n>NameBreak<scores, each ending in \n>, best first.
string Table(Func<User, int> score)
{
    var rows = users.OrderByDescending(score).ToList();
    return rows.Count + "NumBreak" + string.Concat(rows.Select(u => u.Name + "\n"))
        + "NameBreak" + string.Concat(rows.Select(u => score(u) + "\n"));
}
// Every answer is computed under one lock; form posts read their body first.
void Post(string path, Func<IFormCollection, string> answer) =>
    app.MapPost(path, async (HttpRequest r) =>
    {
        var f = await r.ReadFormAsync();
        lock (users) return answer(f);
    });
void Get(string path, Func<string> answer) => app.MapGet(path, () => { lock (users) return answer(); });

Post("/{site}/RegisterNewUser.php", f =>
{
    string name = f["name"];
    if (!HashOk(f, name)) return "Error ";
    if (Find(name) != null) return "UserExist ";
    users.Add(new User { Name = name, Score = Int(f, "score"), Tower = Int(f, "Towerscore"), Raining = Int(f, "Rainingscore") });
    return "UserAdded ";
});
Post("/{site}/UpdateUserName.php", f =>
{
    string newName = f["newname"], oldName = f["oldname"];
    if (!HashOk(f, newName)) return "Error ";
    if (Find(newName) != null) return "UserExist ";
    var u = FindOrAdd(oldName); // an unknown old name is added under the new one
    (u.Name, u.Score, u.Tower, u.Raining) = (newName, Int(f, "score"), Int(f, "Towerscore"), Int(f, "Rainingscore"));
    return "UsernameUpdated ";
});
Post("/{site}/UpdateScore.php", f =>
{
    if (!HashOk(f, f["name"])) return "Error ";
    var u = FindOrAdd(f["name"]);
    (u.Score, u.Tower, u.Raining) = (Int(f, "score"), Int(f, "Towerscore"), Int(f, "Rainingscore"));
    return "UsernameUpdated ";
});
Post("/{site}/UpdateScoreTower.php", f =>
{
    if (!HashOk(f, f["name"])) return "Error ";
    FindOrAdd(f["name"]).Tower = Int(f, "score");
    return "UsernameUpdated ";
});
Post("/{site}/UpdateScoreRaining.php", f =>
{
    if (!HashOk(f, f["name"])) return "Error ";
    FindOrAdd(f["name"]).Raining = Int(f, "score");
    return "UsernameUpdated ";
});
Get("/{site}/Display.php", () => Table(u => u.Score));
Get("/{site}/DisplayTower.php", () => Table(u => u.Tower));
Get("/{site}/DisplayRaining.php", () => Table(u => u.Raining));
Post("/{site}/PostCommand.php", f =>
{
    messages.Add(f["Command"]);
    return "UserAdded ";
});
// The stored records: one user a line, name, score, tower and raining scores separated by tabs.
Get("/addscore.php", () => string.Concat(users.Select(u => $"{u.Name}\t{u.Score}\t{u.Tower}\t{u.Raining}\n")));

app.Run();

class User { public string Name; public int Score, Tower, Raining; }
