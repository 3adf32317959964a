using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager.Exchanges.CommerceML_ForSites
{
    // Класс CommerceInformation нужен для сериализации файла выгрузки из корневого тэга <КоммерческаяИнформация>.
    [XmlRoot("КоммерческаяИнформация")]
    public class CommerceInformation
    {
        /// <summary>
        /// Written as an attribute on the root element; the default applies when nothing overrides
        /// it.
        /// </summary>
        [XmlAttribute("ВерсияСхемы")]
        public string SchemaVersion { get; set; } = "2.05";

        /// <summary>
        /// Set at construction with local time, so a deserialized object keeps the file's value
        /// only if the attribute is present.
        /// </summary>
        [XmlAttribute("ДатаФормирования")]
        public DateTime FormationDate { get; set; } = DateTime.Now;

        [XmlElement("Классификатор")]
        public Classifier Classifier { get; set; }

        [XmlElement("Каталог")]
        public Catalog Catalog { get; set; }

        [XmlElement("ПакетПредложений")]
        public OfferPackage OfferPackage { get; set; }

        // Список документов (продажи, отчёты смен и т.д.)
        [XmlElement("Документ")]
        public Document[] Document { get; set; }

    }

    //<Документ>
    public class Document
    {
        /// <summary>
        /// Document, Product, Offer and similar types reuse the same element names, so one Product
        /// class serves both catalog items and document lines.
        /// </summary>
        [XmlElement("Ид")]
        public string Id { get; set; }                 // обязательно

        [XmlElement("Номер")]
        public string Number { get; set; }             // номер чека, документа

        [XmlElement("ХозОперация")]
        public string BusinessOperation { get; set; }  // "Заказ товара", "Продажа"

        [XmlElement("Роль")]
        public string Role { get; set; }               // "Продавец", "Покупатель" (Нужно  для разделения в разных выгрузках. Поставщика и клиента ) 

        /// <summary>
        /// Decimal elements with empty text fail deserialization; such elements must either be
        /// absent or hold a number.
        /// </summary>
        [XmlElement("Сумма")]
        public decimal Amount { get; set; }

        [XmlElement("Валюта")]
        public string Currency { get; set; }

        /// <summary>
        /// Written even when unset, as 0.
        /// </summary>
        [XmlElement("Курс")]
        public decimal ExchangeRate { get; set; }

        [XmlArray("Контрагенты")]
        [XmlArrayItem("Контрагент")]
        public List<Counterparty> Counterparties { get; set; }  // e.g. Cashier  Магазин, Директор итп 

        [XmlElement("Время")]
        public string Time { get; set; }

        /// <summary>
        /// Full date-time in xs:dateTime form; the time of day is also kept separately in Time as
        /// free text.
        /// </summary>
        [XmlElement("Дата")]
        public DateTime Date { get; set; }

        [XmlElement("Комментарий")]
        public string Comment { get; set; }

        /// <summary>
        /// Null lists produce no wrapper element; empty lists produce an empty wrapper.
        /// </summary>
        [XmlArray("Товары")]
        [XmlArrayItem("Товар")]
        public List<Product> Products { get; set; }

        [XmlArray("ЗначенияРеквизитов")]
        [XmlArrayItem("ЗначениеРеквизита")]
        public List<RequisiteValue> RequisiteValues { get; set; }
    }

    //контрагент
    public class Counterparty
    {
        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlElement("ПолноеНаименование")]
        public string FullName { get; set; }

        [XmlElement("Роль")]
        public string Role { get; set; }               // "Продавец" или "Покупатель" 

        [XmlArray("Контакты")]
        [XmlArrayItem("Контакт")]
        public List<Contact> Contacts { get; set; }

        [XmlArray("Представители")]
        [XmlArrayItem("Представитель")]
        public List<Representative> Representatives { get; set; }
    }

    //Контакт
    public class Contact
    {
        [XmlElement("Тип")]
        public string Type { get; set; }  // e.g., "Адрес"

        [XmlElement("Значение")]
        public string Value { get; set; }
    }

    public class Representative
    {
        [XmlElement("Контрагент")]
        public Counterparty Counterparty { get; set; }
    }

    // Класс Unit нужен для сериализации единицы измерения (элемент <БазоваяЕдиница> в <Товар>).
    public class Unit
    {
        [XmlAttribute("Код")]
        public string Code { get; set; }

        [XmlAttribute("НаименованиеПолное")]
        public string FullName { get; set; }

        [XmlAttribute("МеждународноеСокращение")]
        public string InternationalAbbreviation { get; set; }

        /// <summary>
        /// The short name is the element text, while code and other names are attributes of the
        /// same element.
        /// </summary>
        [XmlText()]
        public string Name { get; set; } // Краткое название, например "шт"
    }

    //Дополнительные реквизиты
    public class RequisiteValue
    {
        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlElement("Значение")]
        public string Value { get; set; }
    }

    // Класс Classifier нужен для сериализации классификатора (элемент <Классификатор> в <КоммерческаяИнформация>, содержит категории).

    public class Classifier
    {
        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlArray("Группы")]
        [XmlArrayItem("Группа")]
        public List<Group> Groups { get; set; }
    }
    public class Group
    {
        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        /// <summary>
        /// Groups nest recursively; depth is bounded only by the input.
        /// </summary>
        [XmlArray("Группы")]
        [XmlArrayItem("Группа")]
        public List<Group> Groups { get; set; }
    }
    // Класс Catalog нужен для сериализации каталога (элемент <Каталог>, содержит товары и свойства).
    public class Catalog
    {
        /// <summary>
        /// Always written as true or false because bool has no null state.
        /// </summary>
        [XmlAttribute("СодержитТолькоИзменения")]
        public bool ContainsOnlyChanges { get; set; }

        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("ИдКлассификатора")]
        public string ClassifierId { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlArray("Товары")]
        [XmlArrayItem("Товар")]
        public List<Product> Products { get; set; }

        [XmlArray("Свойства")]
        [XmlArrayItem("Свойство")]
        public List<Property> Properties { get; set; }
    }

    // Класс Product нужен для сериализации товара (элемент <Товар> в <Каталог>).
    public class Product
    {
        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("Артикул")]
        public string Article { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlElement("Описание")]
        public string Description { get; set; }

        [XmlElement("Картинка")]
        public string Image { get; set; }

        [XmlElement("Цена")]
        public decimal Price { get; set; }

        /// <summary>
        /// Integer only, so fractional quantities such as weighed goods do not fit this element.
        /// </summary>
        [XmlElement("Количество")]
        public int Quantity { get; set; }

        /// <summary>
        /// Each group reference is a bare &lt;Ид&gt; element inside &lt;Группы&gt;, not a nested
        /// Group object.
        /// </summary>
        [XmlArray("Группы")]
        [XmlArrayItem("Ид")]
        public List<string> GroupIds { get; set; }

        /// <summary>
        /// The item element name ЗначенияСвойства differs from the container ЗначенияСвойств by one
        /// letter; both must match the file exactly.
        /// </summary>
        [XmlArray("ЗначенияСвойств")]
        [XmlArrayItem("ЗначенияСвойства")]
        public List<PropertyValue> PropertyValues { get; set; }

        /// <summary>
        /// Null for products with no parent, in which case the element is omitted.
        /// </summary>
        [XmlElement("РодительскийТовар")]
        public ParentProduct ParentProduct { get; set; }

        //Сумма товара
        [XmlElement("Сумма")]
        public decimal Amount { get; set; }

        // Доп. поля, которые есть в demo XML
        [XmlArray("ЗначенияРеквизитов")]
        [XmlArrayItem("ЗначениеРеквизита")]
        public List<RequisiteValue> RequisiteValues { get; set; }
    }

    // Класс PropertyValue нужен для сериализации значений свойств товара (<ЗначенияСвойств> в <Товар>).
    public class PropertyValue
    {
        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("Значение")]
        public string Value { get; set; }
    }

    // Класс ParentProduct нужен для сериализации родительского товара (<РодительскийТовар> в <Товар>).
    public class ParentProduct
    {
        [XmlElement("Ид")]
        public string Id { get; set; } // Артикул или ID родителя
    }

    // Класс Property нужен для сериализации свойств (элемент <Свойства> в <Каталог>, например "Color" или "Size").
    public class Property
    {
        [XmlElement("Ид")]
        public string Id { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlElement("ТипЗначений")]
        public string ValueType { get; set; }
    }

    // Класс OfferPackage нужен для сериализации пакета предложений (элемент <ПакетПредложений>, содержит цены и остатки).
    public class OfferPackage
    {
        [XmlAttribute("СодержитТолькоИзменения")]
        public bool ContainsOnlyChanges { get; set; }

        /// <summary>
        /// May be a composite of several ids joined by '#', as in the sample.
        /// </summary>
        [XmlElement("Ид")]
        public string Id { get; set; } // <Ид>0b88f9e1-8f08-4fac-a9cc-bf3c05d5d0f0#0b88f9e1-8f08-4fac-a9cc-bf3c05d5d0f0#d38d1dfa-c639-11e5-a677-6c626561da95</Ид>

        [XmlElement("ИдКаталога")]
        public string CatalogId { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlArray("Предложения")]
        [XmlArrayItem("Предложение")]
        public List<Offer> Offers { get; set; }
    }

    // Класс Offer нужен для сериализации предложения (элемент <Предложение> в <ПакетПредложений>, связывает товар с ценой и остатками).
    public class Offer
    {
        /// <summary>
        /// Links the offer to a catalog product by the same id value.
        /// </summary>
        [XmlElement("Ид")]
        public string Id { get; set; } // Артикул товара

        [XmlElement("Артикул")]
        public string Article { get; set; }

        [XmlElement("Наименование")]
        public string Name { get; set; }

        [XmlArray("Цены")]
        [XmlArrayItem("Цена")]
        public List<Price> Prices { get; set; }

        /// <summary>
        /// Same integer limit as Product.Quantity.
        /// </summary>
        [XmlElement("Количество")]
        public int Quantity { get; set; }
    }

    // Класс Price нужен для сериализации цены (<Цена> в <Предложение>).
    public class Price
    {
        [XmlElement("ИдТипаЦены")]
        public string PriceTypeId { get; set; }

        /// <summary>
        /// Price per unit in the currency named beside it; a missing currency is omitted rather
        /// than defaulted.
        /// </summary>
        [XmlElement("ЦенаЗаЕдиницу")]
        public decimal UnitPrice { get; set; }

        [XmlElement("Валюта")]
        public string Currency { get; set; }
    }
}
