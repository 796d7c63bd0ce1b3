using System.Collections.Generic;

/// <summary>
/// The history of shown pages; the top is the page the back action closes.
/// </summary>
public static class UIManagerStatic
{
    public static Stack<PageBase> PageStack = new Stack<PageBase>();

    public static void ClearCustome(Stack<PageBase> pageStack)
    {
        pageStack.Clear();
    }
}
