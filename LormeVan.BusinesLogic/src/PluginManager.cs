/*
 * Discovers plugins by scanning every DLL in the plugins folder with MEF. Only assemblies that
 * export the IPlugin contract are kept, and they are composed into Plugins. A DLL that fails to
 * load is logged and skipped, so one bad file does not stop the others.
 */
using LormeVan.Plugins;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows.Forms;
using ZalvaLio;
using System.IO;
using System.Reflection;
using ZalvaLio.Models;

namespace LormeVan.BusinesLogic
{
	public class PluginManager
	{
		/// <summary>
		/// Holds the composed plugin parts; it is created anew on each LoadPlugins call.
		/// </summary>
		private CompositionContainer _container;

		[ImportMany(typeof(IPlugin))]
		public List<IPlugin> Plugins { get; } = new List<IPlugin>();

		public void LoadPlugins()
		{
			try
			{
				var catalogs = new List<ComposablePartCatalog>();

				foreach (var dll in Directory.GetFiles(Paths.GetPathPlugins, "*.dll"))
				{
					try
					{
						var catalog = new AssemblyCatalog(dll);
						// Filters on the IPlugin contract name so that unrelated DLLs in the
						// folder are not composed.
						if (catalog.Parts.Any(part => part.ExportDefinitions.Any(export => export.ContractName == (typeof(IPlugin).FullName))))
						{
							catalogs.Add(catalog);
						}
					}
					catch (ReflectionTypeLoadException ex)
					{
						AppLogs.MessageLog(ex, $"Плагин {Path.GetFileName(dll)} не загружен (несовместимая версия).", ELogStatus.Information, false, true);
						continue;
					}
					catch (Exception ex)
					{
						AppLogs.MessageLog(ex, $"Ошибка при загрузке {Path.GetFileName(dll)}", ELogStatus.Information, false, true);
						continue;
					}
				}

				var aggregateCatalog = new AggregateCatalog(catalogs);
				_container = new CompositionContainer(aggregateCatalog);
				// Fills the ImportMany Plugins list from the gathered catalogs.
				_container.ComposeParts(this);
			}
			catch (Exception e)
			{
				AppLogs.MessageLog(e, "Ошибка загрузки плагинов", ELogStatus.Information, false, true);
			}
		}

		/// <summary>
		/// Selects backup-type plugins that are marked for every country or whose country matches
		/// the configured one.
		/// </summary>
		public List<IPlugin> GetBack() => Plugins.Where(p => p.Type == EType.backup && (p.Country == ECountry.All || (int)p.Country == CurrentSettings_v2.Country)).ToList();
	}
}
