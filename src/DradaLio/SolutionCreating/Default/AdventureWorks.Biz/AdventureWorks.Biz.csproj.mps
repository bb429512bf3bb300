<Project Sdk="Microsoft.NET.Sdk">
  <PropertyGroup>
    <TargetFramework>net48</TargetFramework>
  </PropertyGroup>
  <ItemGroup>
    <ProjectReference Include="..\$SolutionName$.Data\$SolutionName$.Data.csproj" />
  </ItemGroup>
</Project>
