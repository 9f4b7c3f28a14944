/*
 * User with login fields; the constructor starts Tokens as an empty HashSet, so it stays non-null
 * until reassigned.
 */
namespace Renvivik.Model;

public class User
{
	public User()
	{
		Tokens = new HashSet<Token>();
	}

	public int UserId { get; set; }
	public string? UserName { get; set; }
	public string? Password { get; set; }
	public string? Name { get; set; }

	public virtual ICollection<Token> Tokens { get; set; }
}
