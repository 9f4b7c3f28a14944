/*
 * Issued token for a user: IDs, token text, issue and expiry times, an untyped value and the
 * owning User.
 */
using System;

namespace Renvivik.Model;

public class Token
{
	public int TokenId { get; set; }

	public int UserId { get; set; }

	public string? AuthToken { get; set; }

	public DateTime IssuedOn { get; set; }

	public DateTime ExpiresOn { get; set; }

	public object? TokenValue { get; set; }

	public virtual User User { get; set; }
}
