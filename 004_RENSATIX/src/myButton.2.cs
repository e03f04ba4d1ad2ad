using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceProcess;
using System.Windows.Forms;

#if false // déjà déclaré dans myButton.cs
/// <summary>
/// Callback that takes an integer value.
/// </summary>
public delegate void myDelegate(int Value);
public delegate void myLabelDelegate(string Value);
public delegate void myButtonDelegate(int Value);
public delegate void myMaxDelegate(int Value);
#endif
