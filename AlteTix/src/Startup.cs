using AlteTix.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace AlteTix
{
    /// <summary>
    /// Registers the database context and controllers, and sets up a pipeline that serves static
    /// files before routing requests to controllers.
    /// </summary>
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // Этот метод вызывает исполняющая среда. Используйте этот метод, чтобы добавить службы в контейнер.
        public void ConfigureServices(IServiceCollection services)
        {
            // Returns null when no "DefaultConnection" entry exists, and the context then fails
            // only when first used.
            string connection = Configuration.GetConnectionString("DefaultConnection");
            // Both the context and its options are scoped, so each request gets its own context
            // and change tracker.
            services.AddDbContext<DatabaseContext>(options =>
                           options.UseSqlServer(connection), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            services.AddControllers();
        }

        // Этот метод вызывает исполняющая среда. Используйте этот метод, чтобы настроить конвейер HTTP-запросов.
        public void Configure(IApplicationBuilder app)
        {
            // Full exception details are returned only in the development environment.
            var env = app.ApplicationServices.GetRequiredService<IWebHostEnvironment>();
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            // Must precede UseStaticFiles: it only rewrites a folder request to its default file,
            // which UseStaticFiles then serves.
            app.UseDefaultFiles();
            app.UseStaticFiles();

            app.UseRouting();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }
    }
}
