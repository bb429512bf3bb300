<Project Sdk="Microsoft.NET.Sdk">
  <PropertyGroup>
    <TargetFramework>net48</TargetFramework>
  </PropertyGroup>
  <ItemGroup>
    <ProjectReference Include="..\$SolutionName$.Biz\$SolutionName$.Biz.csproj" />
  </ItemGroup>
</Project>
