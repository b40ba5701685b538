using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("WatermelonChess")]
[assembly: AssemblyProduct("賓果遊戲")]
[assembly: ComVisible(false)]
[assembly: Guid("9798c56d-2744-4ad3-8a56-3025ad51fcb8")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: NeutralResourcesLanguage("zh-TW")]
