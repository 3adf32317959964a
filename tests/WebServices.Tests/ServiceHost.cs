using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace WebServices.Tests
{
    /// <summary>
    /// A web service started from its own Program against a database of the SQL Server stand-in;
    /// the tables come from the service's DatabaseContext.
    /// </summary>
    public class ServiceHost<TProgram, TContext> : IDisposable
        where TProgram : class
        where TContext : DbContext
    {
        readonly SqlServerStandIn sql = new SqlServerStandIn();
        readonly List<IDisposable> started = new List<IDisposable>();

        public WebApplicationFactory<TProgram> Factory { get; }
        public HttpClient Client { get; }

        public ServiceHost(string database)
        {
            Factory = Start(database);
            Client = Factory.CreateClient();
        }

        /// <summary>
        /// Another instance of the service over its own fresh database.
        /// </summary>
        public WebApplicationFactory<TProgram> Start(string database)
        {
            var factory = new WebApplicationFactory<TProgram>().WithWebHostBuilder(builder =>
                builder.ConfigureAppConfiguration((context, config) =>
                    config.AddInMemoryCollection(new Dictionary<string, string?>
                    {
                        ["ConnectionStrings:DefaultConnection"] = sql.ConnectionString(database),
                    })));
            started.Add(factory);
            using (var scope = factory.Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<TContext>().Database.EnsureCreated();
            }
            return factory;
        }

        public void Seed(Action<TContext> add)
        {
            using var scope = Factory.Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<TContext>();
            add(db);
            db.SaveChanges();
        }

        public T Read<T>(Func<TContext, T> read)
        {
            using var scope = Factory.Services.CreateScope();
            return read(scope.ServiceProvider.GetRequiredService<TContext>());
        }

        public void Dispose()
        {
            Client.Dispose();
            foreach (var factory in started)
            {
                factory.Dispose();
            }
            sql.Dispose();
        }
    }
}
