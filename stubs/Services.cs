// Stands in for the host's native engine: services with their button mappings, and service
// templates with their tabs, buttons and button items.
using System.Collections.Generic;
using System.Linq;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    internal class ServiceRec : NativeRecord<ServiceType>
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The button mappings, each with its alternate codes.
        /// </summary>
        public List<List<string>> ButtonMappings { get; set; } = new List<List<string>>();
    }

    internal class ServiceButtonItemRec : NativeRecord<ServiceButtonItemDef>
    {
        public string ItemPath { get; set; }

        /// <summary>
        /// The index of the template's condition, -1 for none.
        /// </summary>
        public int Condition { get; set; } = -1;
    }

    internal class ServiceButtonRec : NativeRecord<ServiceButtonDef>
    {
        public string Name { get; set; }
        public List<ServiceButtonItemRec> Items { get; set; } = new List<ServiceButtonItemRec>();
    }

    internal class ServiceTabRec : NativeRecord<ServiceTabDef>
    {
        public string Name { get; set; }
        public bool ExcludedFromFill { get; set; }
        public List<ServiceButtonRec> Buttons { get; set; } = new List<ServiceButtonRec>();
    }

    internal class ServiceTemplateRec : NativeRecord<ServiceTemplateDef>
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<ServiceTabRec> Tabs { get; set; } = new List<ServiceTabRec>();
    }

    internal partial class ConfigData
    {
        public List<ServiceRec> Services { get; set; } = new List<ServiceRec>();
        public List<ServiceTemplateRec> ServiceTemplates { get; set; } = new List<ServiceTemplateRec>();
    }
}

internal struct ServiceType { }
internal struct ServiceTemplateDef { }
internal struct ServiceTabDef { }
internal struct ServiceButtonDef { }
internal struct ServiceButtonItemDef { }

internal static unsafe partial class NativeMethods
{
    internal static int GetServiceCount() => Engine.Config.Services.Count;
    internal static int GetServiceId(int index) => Engine.Config.Services[index].Id;
    internal static int GetButtonMappingCount(int serviceId) => Engine.Find(Engine.Config.Services, s => s.Id, serviceId)?.ButtonMappings.Count ?? 0;

    internal static ServiceType* GetServiceInfo(int id)
    {
        ServiceRec service = Engine.Find(Engine.Config.Services, s => s.Id, id);
        return service == null ? null : service.Native;
    }
}

internal static unsafe class FabAPI
{
    /// <summary>
    /// Adds a template with no tabs; its id follows the highest one.
    /// </summary>
    internal static uint AddServiceTemplate(char* name, char* description)
    {
        List<ServiceTemplateRec> templates = Engine.Config.ServiceTemplates;
        ServiceTemplateRec template = new ServiceTemplateRec { Id = templates.Count == 0 ? 1 : templates.Max(t => t.Id) + 1, Name = Registry.Read(name), Description = Registry.Read(description) };
        templates.Add(template);
        return template.Id;
    }

    internal static int ServiceTemplate_GetCount() => Engine.Config.ServiceTemplates.Count;
    internal static uint ServiceTemplate_GetId(int index) => Engine.Config.ServiceTemplates[index].Id;

    internal static ServiceTemplateDef* GetServiceTemplate(uint id)
    {
        ServiceTemplateRec template = Engine.Config.ServiceTemplates.Find(t => t.Id == id);
        return template == null ? null : template.Native;
    }

    internal static int ServiceTemplate_GetTabCount(ServiceTemplateDef* template) => Registry.Find<ServiceTemplateRec>(template)?.Tabs.Count ?? 0;

    internal static void ServiceTemplate_AddTab(ServiceTemplateDef* template, char* name)
    {
        Registry.Find<ServiceTemplateRec>(template).Tabs.Add(new ServiceTabRec { Name = Registry.Read(name) });
    }

    internal static ServiceTabDef* GetServiceTab(uint templateId, int tab)
    {
        List<ServiceTabRec> tabs = Engine.Config.ServiceTemplates.Find(t => t.Id == templateId)?.Tabs;
        return tabs == null || tab < 0 || tab >= tabs.Count ? null : tabs[tab].Native;
    }

    internal static char* ServiceTab_GetName(ServiceTabDef* tab) => Registry.Text(Registry.Find<ServiceTabRec>(tab)?.Name);
    internal static int ServiceTab_GetButtonCount(ServiceTabDef* tab) => Registry.Find<ServiceTabRec>(tab)?.Buttons.Count ?? 0;

    internal static ServiceButtonDef* GetServiceButton(uint templateId, int tab, int button)
    {
        List<ServiceButtonRec> buttons = Registry.Find<ServiceTabRec>(GetServiceTab(templateId, tab))?.Buttons;
        return buttons == null || button < 0 || button >= buttons.Count ? null : buttons[button].Native;
    }

    internal static int ServiceButton_GetItemCount(ServiceButtonDef* button) => Registry.Find<ServiceButtonRec>(button)?.Items.Count ?? 0;

    internal static void ServiceButton_AddItem(ServiceButtonDef* button, char* itemPath, int condition)
    {
        Registry.Find<ServiceButtonRec>(button).Items.Add(new ServiceButtonItemRec { ItemPath = Registry.Read(itemPath), Condition = condition });
    }

    internal static ServiceButtonItemDef* GetServiceButtonItem(uint templateId, int tab, int button, int item)
    {
        List<ServiceButtonItemRec> items = Registry.Find<ServiceButtonRec>(GetServiceButton(templateId, tab, button))?.Items;
        return items == null || item < 0 || item >= items.Count ? null : items[item].Native;
    }

    internal static char* ServiceButtonItem_GetPath(ServiceButtonItemDef* item) => Registry.Text(Registry.Find<ServiceButtonItemRec>(item)?.ItemPath);
    internal static void ServiceButtonItem_SetPath(ServiceButtonItemDef* item, char* itemPath) => Registry.Find<ServiceButtonItemRec>(item).ItemPath = Registry.Read(itemPath);

    internal static int Model_IsExcludedFromServiceFill(ServiceTabDef* tab) => Registry.Find<ServiceTabRec>(tab)?.ExcludedFromFill == true ? 1 : 0;
    internal static void Model_ExcludeFromServiceFill(ServiceTabDef* tab, int exclude) => Registry.Find<ServiceTabRec>(tab).ExcludedFromFill = exclude != 0;

    /// <summary>
    /// The stand-in builds no service data from the templates and keeps no services cache, so
    /// there is nothing to rebuild or to invalidate.
    /// </summary>
    internal static void UpdateServices()
    {
    }

    internal static void Model_InvalidateServicesCache(ServiceButtonItemDef* item, int template, int tab, void* button, int all, void* condition)
    {
    }
}
