
Microsoft Visual Studio Solution File, Format Version 12.00
# Visual Studio Version 17
Project("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") = "$SolutionName$.Data", "$SolutionName$.Data\$SolutionName$.Data.csproj", "{$DataID$}"
EndProject
Project("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") = "$SolutionName$.Biz", "$SolutionName$.Biz\$SolutionName$.Biz.csproj", "{$BizID$}"
EndProject
Project("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") = "$SolutionName$.Service", "$SolutionName$.Service\$SolutionName$.Service.csproj", "{$ServiceID$}"
EndProject
Project("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}") = "$SolutionName$.TestConsole", "$SolutionName$.TestConsole\$SolutionName$.TestConsole.csproj", "{$TestConsoleID$}"
EndProject
Global
	GlobalSection(SolutionConfigurationPlatforms) = preSolution
		Debug|Any CPU = Debug|Any CPU
		Release|Any CPU = Release|Any CPU
	EndGlobalSection
	GlobalSection(ProjectConfigurationPlatforms) = postSolution
		{$DataID$}.Debug|Any CPU.ActiveCfg = Debug|Any CPU
		{$DataID$}.Debug|Any CPU.Build.0 = Debug|Any CPU
		{$DataID$}.Release|Any CPU.ActiveCfg = Release|Any CPU
		{$DataID$}.Release|Any CPU.Build.0 = Release|Any CPU
		{$BizID$}.Debug|Any CPU.ActiveCfg = Debug|Any CPU
		{$BizID$}.Debug|Any CPU.Build.0 = Debug|Any CPU
		{$BizID$}.Release|Any CPU.ActiveCfg = Release|Any CPU
		{$BizID$}.Release|Any CPU.Build.0 = Release|Any CPU
		{$ServiceID$}.Debug|Any CPU.ActiveCfg = Debug|Any CPU
		{$ServiceID$}.Debug|Any CPU.Build.0 = Debug|Any CPU
		{$ServiceID$}.Release|Any CPU.ActiveCfg = Release|Any CPU
		{$ServiceID$}.Release|Any CPU.Build.0 = Release|Any CPU
		{$TestConsoleID$}.Debug|Any CPU.ActiveCfg = Debug|Any CPU
		{$TestConsoleID$}.Debug|Any CPU.Build.0 = Debug|Any CPU
		{$TestConsoleID$}.Release|Any CPU.ActiveCfg = Release|Any CPU
		{$TestConsoleID$}.Release|Any CPU.Build.0 = Release|Any CPU
	EndGlobalSection
	GlobalSection(ExtensibilityGlobals) = postSolution
		SolutionGuid = {$SolutionID$}
	EndGlobalSection
EndGlobal
