using Microsoft.EntityFrameworkCore;
using ZalmeTro.Models;

namespace ZalmeTro
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);

            builder.Services.AddDbContext<DatabaseContext>(options =>
                options.UseSqlServer(builder.Configuration.GetConnectionString("DefaultConnection")));
            // The controller answers with exceptions and with JSON read as dynamic, which only
            // Newtonsoft.Json writes out.
            builder.Services.AddControllers().AddNewtonsoftJson();

            var app = builder.Build();

            app.MapControllers();

            app.Run();
        }
    }
}
