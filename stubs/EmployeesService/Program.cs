// Stand-in for the outside employees service that /RemoteData reads: serves the Employees entity set from
// its own data file, already in the JSON shape of the answer, to the app at any origin.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
app.MapGet("/Employees", (HttpResponse response) =>
{
    response.Headers.AccessControlAllowOrigin = "*";
    return Results.File(Path.Combine(AppContext.BaseDirectory, "Employees.json"), "application/json");
});
// the address the app's setting EmployeesUrl names
app.Run("http://127.0.0.1:5001");
