/// <summary>
/// Plain data holder for a player's credentials, current score and high score.
/// </summary>
public class Account {

	public string username;
	public string password;
	public long score;
	public long highscore;

}
