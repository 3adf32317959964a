using System;
using System.Reflection;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Late-bound access to driver objects through Type.InvokeMember. Member lookup uses the
    /// default binder, and errors from the target member come back wrapped in
    /// TargetInvocationException.
    /// </summary>
    public static class DeviceMethod
    {
        /// <summary>
        /// Получить значение св-ва
        /// </summary>
        /// <param name="PropertyName">Имя св-ва</param>
        /// <param name="DeviceType">Тип устройства</param>
        /// <param name="DeviceObject">Объект устройства</param>
        /// <returns></returns>
        public static object GetProp(string PropertyName, Type DeviceType, object DeviceObject)
        {
            // DeviceObject is the target instance; a missing member raises MissingMemberException.
            return DeviceType.InvokeMember(PropertyName, BindingFlags.GetProperty, null, DeviceObject, null);
        }

        /// <summary>
        /// Получить значение св-ва
        /// </summary>
        /// <param name="PropertyName">Имя св-ва</param>
        /// <param name="DeviceType">Тип устройства</param>
        /// <param name="DeviceObject">Объект устройства</param>
        /// <param name="args">параметры запроса</param>
        /// <returns></returns>
        public static object GetProp(string PropertyName, Type DeviceType, object DeviceObject, object[] args)
        {
            // args feeds an indexed property and must match its index parameters in count and
            // order.
            return DeviceType.InvokeMember(PropertyName, BindingFlags.GetProperty, null, DeviceObject, args);
        }

        /// <summary>
        /// Получить метод
        /// </summary>
        /// <param name="MethodName">Имя метода</param>
        /// <param name="DeviceType">Тип устройства</param>
        /// <param name="DeviceObject">Объект устройства</param>
        /// <returns></returns>
        public static object GetMethod(string MethodName, Type DeviceType, object DeviceObject)
        {
            // Despite the name, this calls the method and returns its result, or null for void
            // methods.
            return DeviceType.InvokeMember(MethodName, BindingFlags.InvokeMethod, null, DeviceObject, null);
        }

        /// <summary>
        /// Получить метод с параметрами
        /// </summary>
        /// <param name="MethodName">Имя метода</param>
        /// <param name="DeviceType">Тип устройства</param>
        /// <param name="DeviceObject">Объект устройства</param>
        /// <param name="args">параметры метода</param>
        /// <returns></returns>
        public static object GetMethodWithArgs(string MethodName, Type DeviceType, object DeviceObject, Object[] args)
        {
            // args are matched by position to the method's parameters.
            return DeviceType.InvokeMember(MethodName, BindingFlags.InvokeMethod, null, DeviceObject, args);
        }

        /// <summary>
        /// Вызывает метод с ссылочными параметрами, которые инициализированы из массива объектов, которые содержат значения параметров.
        /// </summary>
        /// <param name="MethodName">Имя метода</param>
        /// <param name="DeviceType">Тип устройства</param>
        /// <param name="DeviceObject">Объект устройства</param>
        /// <param name="args">параметры метода</param>
        /// <param name="mods">Массив объектов ParameterModifier, 
        /// каждый из которых представляет набор атрибутов, 
        /// связанных с соответствующим элементом в параметрах. 
        /// Соответствующая реализация Binder.BindToMethod(BindingFlags, MethodBase[], 
        /// Object[], ParameterModifier[], CultureInfo, String[], Object) 
        /// использует этот параметр только при вызове COM-объекта.</param>
        /// <returns></returns>
        public static object GetMethodWithRefArgs(string MethodName, Type DeviceType, object DeviceObject, Object[] args, ParameterModifier[] mods)
        {
            // Values that a ref or out parameter writes back are copied into args, so callers read
            // results from that array after the call.
            return DeviceType.InvokeMember(MethodName, BindingFlags.InvokeMethod, null, DeviceObject, args, mods, null, null);
        }

        /// <summary>
        /// Установить свойство
        /// </summary>
        /// <param name="PropertyName">Имя свойства</param>
        /// <param name="PropertyValue">Значение</param>
        /// <param name="DeviceType">Тип устройства</param>
        /// <param name="DeviceObject">Объект устройства</param>
        public static void SetProp(string PropertyName, object PropertyValue, Type DeviceType, object DeviceObject)
        {
            // InvokeMember expects the new value as the last element of the arguments array, so
            // the single value is wrapped here.
            object[] objStand = new object[] { PropertyValue };
            DeviceType.InvokeMember(PropertyName, BindingFlags.SetProperty, null, DeviceObject, objStand);
        }
    }
}
