/// <summary>
/// A serializable pair of a name and a score, both kept as strings.
/// </summary>
[System.Serializable]
public class _listclass
{
	public string name;
	public string score;

	public _listclass(string name, string score){
		this.name = name;
		this.score = score;
	}
}
