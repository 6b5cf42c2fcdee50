using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Общие сведения об этой сборке предоставляются следующим набором
// набора атрибутов. Измените значения этих атрибутов для изменения сведений,
// связанных со сборкой.
[assembly: AssemblyTitle("SYREDOR.Errors")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("SYREDOR.Errors")]
[assembly: AssemblyCopyright("Copyright ©  2019")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Параметр ComVisible со значением FALSE делает типы в сборке невидимыми
// для COM-компонентов. Если необходимо обратиться к типу в этой сборке через
// COM, задайте для атрибута ComVisible значение TRUE для этого типа.
[assembly: ComVisible(false)]

// Приведенный ниже GUID служит для обозначения идентификатора библиотеки типов, если этот проект будет видимым для COM-компонентов
[assembly: Guid("46b9adb9-abb7-44cc-8cb2-d8a85b57a0f8")]
