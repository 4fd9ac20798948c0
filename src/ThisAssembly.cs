#pragma warning disable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using global::System;
using System.CodeDom.Compiler;

[GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.5.119.9565")]
[ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
	/// <summary>
	/// The version assigned to this assembly.
	/// </summary>
	internal const string AssemblyVersion = "1.0.0.0";

	/// <summary>
	/// The informational version assigned to this assembly.
	/// </summary>
	internal const string AssemblyInformationalVersion = "1.0.47+16a8a7b57b";

	/// <summary>
	/// The product version.
	/// </summary>
	internal const string AssemblyFileVersion = "1.0.47.5800";

	/// <summary>
	/// The title of this assembly.
	/// </summary>
	internal const string AssemblyTitle = "WELDEREX.SIOT.Client";

	/// <summary>
	/// The name of this assembly.
	/// </summary>
	internal const string AssemblyName = "WELDEREX.SIOT.Client";

	/// <summary>
	/// The configuration of this assembly.
	/// </summary>
	internal const string AssemblyConfiguration = "Release";

	/// <summary>
	/// Indicates whether this assembly comes from a public non-prerelease build.
	/// </summary>
	internal const bool IsPublicRelease = true;

	/// <summary>
	/// Indicates whether this assembly comes from a prerelease build.
	/// </summary>
	internal const bool IsPrerelease = false;

	/// <summary>
	/// The root namespace of the assembly.
	/// </summary>
	internal const string RootNamespace = "WELDEREX.SIOT.Client";

	/// <summary>
	/// The commit ID at the tip of the branch that produced this build.
	/// </summary>
	internal const string GitCommitId = "16a8a7b57bad5bdaffe873956661669739b04792";

	/// <summary>
	/// The commit date at the tip of the branch that produced this build.
	/// </summary>
	internal static readonly DateTime GitCommitDate = new DateTime(638512523210000000L, DateTimeKind.Utc);
}
