/// <summary>
/// A UIButton subclass that adds nothing of its own to it.
/// </summary>
public class BTButton : UIButton
{
}
