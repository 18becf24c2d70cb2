using System;
using System.Linq;
using System.Runtime.InteropServices;
using Midas;

namespace KNmReindBD
{
    /// <summary>
    /// COM interface for the parts of the service that are not IAppServer. Each member matches an
    /// operation on IKNmReindWCF, but array parameters are passed as object, so COM callers can
    /// send variant arrays.
    /// </summary>
    [ComVisible(true), Guid("65DC1D6A-89C5-48B5-A3A2-DBCC676BB6F2")]
    public interface IKNmReind
    {

        /// <summary>
        /// Must be called before any other member, because it creates the channel that every call
        /// uses. Calling it again opens a new session, so the caller must log in again.
        /// </summary>
        void Set_Appserver(string valueA, string valueB);
        /// <summary>
        /// Función encargada de enviar la información de los datos de usuario, contraseña, etc.
        /// </summary>
        /// <param name="p_data_in">El parámetro de entrada contiene la información de usuario y contraseña del programa.</param>
        /// <param name="p_data_out">Retorna un arreglo con la información de las empresas que puede acceder el Usuario.</param>
        /// <param name="p_txtError">Contiene el texto si algún error surgió al momento de ejecutar la función.</param>
        /// <returns>Retorna un v.t. numérico en caso que se presente algún error (!= 0), sino la función se ha ejecutado con éxito.</returns>
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        /// <summary>
        /// Función encargada de concentrar y redireccionar la mayoria de funciones que no hacen parte de las demas, para simplificar el funcionamiento de este programa
        /// </summary>
        /// <param name="pDataIN">El arreglo que contiene que operacion a realizar y los parametros para esa operacion.</param>
        /// <param name="pDataOUT">El parámetro que guarda los datos para ser retornados</param>
        /// <returns>Retorna un v.t. numérico en caso que se presente algún error (!= 0), sino la función se ha ejecutado con éxito.</returns>
        int Generic(object pDataIN, out object pDataOUT);
        /// <summary>
        /// Función encargada de buscar la fecha con la hora en el servidor
        /// </summary>        
        /// <returns>Retorna la fecha y hora del servidor.</returns>
        DateTime BuscarFechaServidor();
        /// <summary>
        ///  Función encargada de revisar que aplicaciones estan cerradas <para> para cerrar las que estan abiertas (error) </para>
        /// </summary>
        /// <param name="pStCodProg">Codigo de la aplicacion que verificara</param>
        void ActualizarSalidas(string pStCodProg);
        /// <summary>
        /// Función que se encarga de buscar todos los programas de un usuario para facilitarle informacion para que pueda acceder a dichos programas
        /// </summary>
        /// <param name="pArrPrograma">
        /// Un arreglo que contiene parametros para filtrar datos<para>arreglo(0) = Codigo de la Aplicacion</para>
        /// <para>arreglo(1) = Nombre del Programa</para>
        /// <para>arreglo(2) = Codigo del Usuario</para>
        /// <para>arreglo(3) = Tipo de Usuario (v = Vendedor, c = Cliente, s = Servidor, d = Distribuidor)</para>
        /// </param>
        /// <param name="pStParams">Contiene parametros para filtrar datos tambien
        /// Parametros soportados:
        /// CLIENTE:
        /// | separa Cada proveedor
        /// proveedores disponibles:
        /// 1) MPL
        /// 2) tek
        /// 3) tes
        /// 4) Ezu
        /// 5) Cpu
        /// 6) Gba
        /// 6) Pcs
        /// </param>
        /// <param name="pStTipUsua">Tipo de Usuario (v = Vendedor, c = Cliente, s = Servidor, d = Distribuidor)</param>
        /// <param name="pStCodUsua">Codigo del Usuario</param>
        /// <param name="pDataOUT">Contiene la informacion que se obtuvo de la busqueda en el servidor, se guarda un arreglo que contiene la informacion de los archivos, ficheros, programas a los cuales el usuario tiene acceso</param>  
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        /// <summary>
        /// Función que genera archivos RMT ya sea completo o modificado para enviarlos por correo singular o por correo masivo
        /// </summary>
        /// <param name="pDataIN">El arreglo de tama;o variable en siguiente orden: 
        /// arreglo(0) = codprd; cadena: codigo de programa ejemplo: b01;NminMN 
        /// arreglo(1) = tipoNo; 0 = Parametro completo; 1 =  Parametro modificado 
        /// arreglo(2..arreglo.length) =  [codigo de los parametros que se suministra, o nada si se desea los cambios de codigos de parametros desde la ultima generacion del mensaje broadcast ]
        /// </param>        
        /// <returns>Retorna un v.t. numérico en caso que se presente algún error (!= 0), sino la función se ha ejecutado con éxito.</returns>
        int GenerarRMT(object pDataIN);
        /// <summary>
        /// Función encargada de asignar a la base de datos, la empresa que se elegio 
        /// </summary>
        /// <param name="pDataIN">El arreglo que contiene el nombre de la empresa y el codigo de la misma</param>
        void AsignaEmpresa(object pDataIN);
        /// <summary>
        /// Función encargada de ejecutar codigo en la base de datos comandos SQLs.
        /// </summary>
        /// <param name="pDataIN">pDataIN (to server): Arreglo de cadenas (Comando, Usuario, Contraseña, provider name) </param>
        /// <param name="pDataOUT">(from server): Arreglo de cadenas (resultado )</param>
        /// <param name="pStError">(from server): Texto de error</param>
        /// <returns>Retorna un v.t. numérico en caso que se presente algún error (!= 0), sino la función se ha ejecutado con éxito.</returns>
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        /// <summary>
        /// Función encargada de de procesar las transacciones que no sean tablas y esten listas
        /// </summary>
        /// <param name="pDataIn">El arreglo debe tener los siguientes parametros en orden (Proveedor SQL, Bodega de origen, Tipo de Movimiento, Banco origen, pDataOut[1]=STCODIGO1,STCODIGO2,STCODIGO3,...)</param>
        /// <param name="pDataOut">Contiene el valor de las trasancciones exitosas de la lista que se envio en pDataIn</param>
        /// <param name="pStError">Contiene un texto indicando algun error</param>
        /// <returns>Retorna un v.t. numérico en caso que se presente algún error (!= 0), sino la función se ha ejecutado con éxito.</returns>
        int Procesar(object pDataIn, out object pDataOut, out string pStError);
        /// <summary>
        /// Función que muestra el registro de como avanza un procesamiento en el servidor
        /// </summary>
        /// <param name="pDataIn">El arreglo pDataIn con valores 
        /// pDataIN[0] = 1 Consultar Tabla En*0 
        /// pDataIN[1] = 2 Operacion de vigencias (DNT_01 de fecha anterior a UAF y DNT_02 fecha como la actual o superior a la UAF) 
        /// pDataIN[1] = 3 Conteo de documentos en cada PO; cadena = "codigo_bodegaproducto  egreso1&amp;compra1...egreso_n&amp;compra_n
        ///  pDataIN[pDataIN.length - 1] = %Completado (pDataIN[pDataIN.length - 1] != 0)
        /// con los valores mencionados arriba:
        ///  arreglo(i) Consultar Tabla En*0 (Recibo,Egreso,...,Factura)
        ///  arreglo(i+1) Porcentaje de avance total del registro dentro de cada tabla, 0 si no se conoce
        /// arreglo(i+2) codigo de prioridad
        /// arreglo(i+3) #Noperr ; caso 0: # de registros de la tabla En*0 [caso -1: # de cuentas comerciales por pagar trans. de preliquidacion]
        /// arreglo(i+4) #NoVigenciaMVLOG Vigencias cargadas
        /// arreglo(i+5) #NoTransNoCuadran
        /// arreglo(i+6) #NoTransCuadran
        /// arreglo(i+7) %Completado subtarea
        /// donde: i = 1,3,...,m Los primeros 4 valores van solo el la mitad de los arreglos a lo mucho.</param>
        /// <param name="pDataOut">pDataOut[0]:bool; true todo finalizado(Tambien en Error, porque inicia en false).; false no se ha finalizado.
        /// pDataOut[1]:Texto informacion
        /// pDataOut[2]:real: 0 a 1. Completado de todo
        /// pDataOut[3,4]:Textos informacion adicional
        /// pDataOut[5..5+n-1] tiempo consumido en cada proceso hasta el momento; real; en segundos
        /// pDataOut[5+n..5+2n-1] avance en cada proceso
        /// pDataOut[5+2n...]: concatenacion de lista de lo documentos que no cuadran contabilidad y en MVLOG
        /// Nota: Para la correccion semiautomatica; pDataOut[5+2n]; pDataOut[1]; pDataOut[2], pDataOut[3] y pDataOut[4] retornan ID_COMPUTADOR, IP_COMPUTADOR, AS y UAF respectivamente.
        /// </param>
        /// <param name="pStError">Contiene cualquier error que ocurra durante la ejecución de esta función.</param>
        /// <returns>Retorna un v.t. numérico en caso que se presente algún error (!= 0), sino la función se ha ejecutado con éxito.</returns>
        int Progreso(object pDataIn, out object pDataOut, out string pStError);
    }
}
