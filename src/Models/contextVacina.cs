/*
 * Defines an Entity Framework code-first model whose context exposes one set per entity class.
 * tb_paciente and tb_funcionario each point to a tb_usuario row, and tb_funcionario also points to
 * a tb_posto row, through integer key columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace WebApplication1.Models
{
    public class contextVacina : DbContext
    {
        public DbSet<tb_funcionario> tb_funcionario { get; set; }
        public DbSet<tb_paciente> tb_paciente { get; set; }
        public DbSet<tb_posto> tb_posto { get; set; }
        public DbSet<tb_usuario> tb_usuario { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without pluralization, tables take the set names as written, so tb_paciente maps to
            // table tb_paciente.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
        }
    }

    public class tb_paciente
    {
        /// <summary>
        /// By convention, a property named Id becomes the primary key.
        /// </summary>
        public int Id { get; set; }
        public string Nome { get; set; }
        public DateTime DataNasc { get; set; }
        public string Sexo { get; set; }
        public string CPF { get; set; }
        public int IdUsuario { get; set; }
        /// <summary>
        /// This binds the navigation to IdUsuario, and because that column is a non-nullable int,
        /// every row must reference a user.
        /// </summary>
        [ForeignKey("IdUsuario")]
        public tb_usuario tb_usuario { get; set; }
    }

    public class tb_funcionario
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public DateTime DataNasc { get; set; }
        public string CPF { get; set; }
        public int IdPosto { get; set; }
        public int IdUsuario { get; set; }
        [ForeignKey("IdPosto")]
        public tb_posto tb_posto { get; set; }
        [ForeignKey("IdUsuario")]
        public tb_usuario tb_usuario { get; set; }
    }

    public class tb_posto
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }

    public class tb_usuario
    {
        public int Id { get; set; }
        public string Login { get; set; }
    }
}
