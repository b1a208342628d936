/// <summary>
/// Base for letters that holds body text, sender and related attribute, which only subclasses can
/// set.
/// </summary>
public abstract class Letter
{
	protected Letter ()
	{}

	public string TextBody{ get; protected set; }
	public string Sender{ get; protected set; }
	public Attributes RelatedAttribute{ get; protected set; }
}
